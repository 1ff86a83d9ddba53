/*
 * Declares a COM-imported class that lets managed code create and drive a point-mass object held
 * by an unmanaged COM server, exposing it through the IDSPointMassAuto interface. Every member is
 * an extern stub marked InternalCall, so there is no managed body: the runtime forwards each call
 * across the interop boundary to the COM object. Strings cross as BSTRs, object-typed results come
 * back as IDispatch wrappers, and numbers and enums pass directly. No fields exist here, so every
 * read and write goes to the COM object and nothing is cached on the managed side.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport with the Guid attribute means `new _DSPointMassAutoClass()` asks COM to create the
    /// object by that class identifier, and it throws a COMException if no server is registered for
    /// it. TypeLibType(2) records the TypeLibTypeFlags value FCanCreate as metadata only.
    /// ClassInterfaceType.None stops the runtime from generating a separate class interface, so COM
    /// callers reach these members only through IDSPointMassAuto.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(2)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.GuidAttribute("27B33DDC-4A26-4B0A-A29C-CDCA4CEBD722")]
    [global::System.Runtime.InteropServices.ComImport()]
    public class _DSPointMassAutoClass : global::Melmedex.Common.Interop.DSObjectsAuto.IDSPointMassAuto
    {
        /// <summary>
        /// Reads one entry of an indexed tag list; the index is unsigned, so a negative value
        /// cannot be passed at all. The BSTR returned by the server is copied into a managed string
        /// and released by the marshaler, so callers own only the managed copy.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10006)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern global::System.String get_Tag([global::System.Runtime.InteropServices.InAttribute()] uint index);

        /// <summary>
        /// Shares dispatch ID 10006 with get_Tag because IDispatch tells an indexed property's read
        /// from its write by the invoke flag (property get versus property put), not by the ID.
        /// Both methods must keep the same ID or late-bound callers will reach the wrong member.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10006)]
        public virtual extern void set_Tag([global::System.Runtime.InteropServices.InAttribute()] uint index, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] System.String newVal);

        /// <summary>
        /// Read-only count reported by the server for the tag list that get_Tag and set_Tag index
        /// into; it is a separate call, so the count can change between reading it and indexing if
        /// other code edits tags in between.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10002)]
        public virtual extern uint TagCount 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
        }
        /// <summary>
        /// Passes the new tag to the server as a BSTR; the managed string is converted for the
        /// duration of the call, and what the server does with an empty or repeated tag is decided
        /// on the COM side.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10003)]
        public virtual extern void AddTag([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] System.String newVal);

        /// <summary>
        /// Removes by tag text rather than by index, so the caller does not need TagCount or
        /// get_Tag to locate the entry first.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10004)]
        public virtual extern void RemoveTag([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] System.String tagToRemove);

        /// <summary>
        /// Queries the server for one tag's text and returns its answer as a managed bool; it is a
        /// method with an argument rather than a property because the result depends on the string
        /// passed.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10005)]
        public virtual extern bool get_IsTagInUse([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] System.String tagToCheck);

        /// <summary>
        /// Readable and writable name; both directions marshal as BSTR, so the setter allocates a
        /// BSTR from the managed string and the getter copies the returned BSTR back.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern System.String Name 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get ;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set ;
        }
        /// <summary>
        /// Read-only integer identifier supplied by the server; there is no setter, so managed code
        /// cannot assign it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int ID 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
        }
        /// <summary>
        /// Read-only integer reported by the server; the member name is used as it stands.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int Class 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
        }
        /// <summary>
        /// Returns the owning object as an IDispatch wrapper typed only as object, so callers must
        /// cast to a known interface or use late binding to use it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern object Parent 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get ;
        }
        /// <summary>
        /// Like Parent, returns an IDispatch wrapper typed as object; the collection behind it
        /// lives in the COM server and is not copied into managed memory.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern object Children 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get ;
        }
        /// <summary>
        /// Another IDispatch-wrapped object reached through this point mass; its members are only
        /// reachable by casting or late binding.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern object Parameters 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get ;
        }
        /// <summary>
        /// Read-only state expressed as the eObjectState enum; the integer the server returns is
        /// reinterpreted as that enum without range checking, so an unlisted value still arrives as
        /// a numeric enum value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.eObjectState State 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
        }
        /// <summary>
        /// Returns an IDispatch wrapper distinct in dispatch ID from Parameters (8 versus 6), so
        /// the two are separate calls to the server even though both are typed object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern object ParameterSet 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get ;
        }
        /// <summary>
        /// Chooses how geometry is defined, as a DSGeometryDefineByType value passed straight
        /// through as an integer to the server.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set ;
        }
        /// <summary>
        /// Dispatch IDs do not follow declaration order: this one is 54 while its neighbours are 10
        /// and 11, so any late-bound caller depends on the number here, not on position.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(54)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.DSPhysicsType PhysicsType 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set ;
        }
        /// <summary>
        /// Writable flag sent to the server as a boolean; whether the distributed-mass members
        /// below take effect depends on the server, not on managed code.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(55)]
        public virtual extern bool IsDistributedMassObject 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set ;
        }
        /// <summary>
        /// Input mode for distributed mass, a DSDistributedMassInputType passed through to the
        /// server as an integer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(56)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.DSDistributedMassInputType DistributedMassInputType 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set ;
        }
        /// <summary>
        /// Write-only: there is no getter, so a selection set here cannot be read back through this
        /// class. The value is marshaled as IDispatch, so a managed object passed in must be one
        /// that COM interop can expose through IDispatch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern object GeometrySelection 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set ;
        }
        /// <summary>
        /// Unsigned selection value read and written directly by the server; being uint, it cannot
        /// carry a negative number.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(32)]
        public virtual extern uint RemotePointSelection 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set ;
        }
        /// <summary>
        /// Another unsigned selection value, independent of RemotePointSelection and marshaled the
        /// same way.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(33)]
        public virtual extern uint ComponentSelection 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set ;
        }
        /// <summary>
        /// Read-only answer from the server about the current geometry selection; because
        /// GeometrySelection has no getter, this is the readable check on that selection.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(34)]
        public virtual extern bool HasValidGeoSelection 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
        }
        /// <summary>
        /// Choice of application mode as a DSRemoteApplicationType value, passed to the server as
        /// an integer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(36)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.DSRemoteApplicationType AppliedBy 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set ;
        }
        /// <summary>
        /// Double-precision value read and written on the server; the unit is not fixed here and
        /// can be asked for with get_UnitStringByDispid using this member's dispatch ID, 38.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(38)]
        public virtual extern double TotalMass 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set ;
        }
        /// <summary>
        /// Double value stored on the server under dispatch ID 39; any link between it and
        /// TotalMass is computed by the server, not here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(39)]
        public virtual extern double MassPerUnitArea 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set ;
        }
        /// <summary>
        /// String property marshaled as BSTR both ways, like Name.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(40)]
        public virtual extern System.String BeamMaterialName 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get ;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set ;
        }
        /// <summary>
        /// Takes no arguments and returns nothing, so its only effect is whatever the server
        /// changes on its own side; callers see the result only by reading other members
        /// afterwards.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(57)]
        public virtual extern void UncheckRemotePointRelatedParameters();

        /// <summary>
        /// Double value under dispatch ID 41, read and written on the server.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(41)]
        public virtual extern double BeamRadius 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set ;
        }
        /// <summary>
        /// One of three separate coordinate properties; setting a full location takes three calls,
        /// one each for X, Y and Z, with no single call here that updates all three together.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern double LocationX 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set ;
        }
        /// <summary>
        /// Second coordinate of the location, dispatch ID 13, set separately from X and Z.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern double LocationY 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set ;
        }
        /// <summary>
        /// Third coordinate of the location, dispatch ID 14, set separately from X and Y.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern double LocationZ 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set ;
        }
        /// <summary>
        /// Write-only like GeometrySelection: the IDispatch object passed in cannot be read back
        /// through this class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern object LocationSelection 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set ;
        }
        /// <summary>
        /// Double value with dispatch ID 16; its unit, like every numeric property here, can be
        /// asked for through the by-dispid lookups below.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern double Magnitude 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set ;
        }
        /// <summary>
        /// Double value with dispatch ID 53, read and written on the server.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(53)]
        public virtual extern double ThermalCapacitance 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set ;
        }
        /// <summary>
        /// First of three separate inertia components, dispatch ID 24; each axis is its own call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern double MassMomentOfInertiaX 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set ;
        }
        /// <summary>
        /// Second inertia component, dispatch ID 25, independent of the X and Z calls.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern double MassMomentOfInertiaY 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set ;
        }
        /// <summary>
        /// Third inertia component, dispatch ID 26, independent of the X and Y calls.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(26)]
        public virtual extern double MassMomentOfInertiaZ 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set ;
        }
        /// <summary>
        /// Writable boolean held by the server; reading it always asks the server, so a change made
        /// elsewhere is seen on the next read.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern bool Suppressed 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set ;
        }
        /// <summary>
        /// The default index of 1 is a C# optional parameter, so it is compiled into each calling
        /// site; calling get_UnitString() is the same as get_UnitString(1) and sends 1 to the
        /// server.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern System.String get_UnitString([global::System.Runtime.InteropServices.InAttribute()] int index = 1);

        /// <summary>
        /// Signed integer selection, unlike the unsigned RemotePointSelection and
        /// ComponentSelection, so negative values can be passed through.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern int CoordinateSystemSelection 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set ;
        }
        /// <summary>
        /// Marshaled as UnmanagedType.Struct, meaning a VARIANT: the managed object may come back
        /// as any type a VARIANT can hold, such as an array or a COM object, so callers must check
        /// its runtime type before use.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern object Prototypes 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            get ;
        }
        /// <summary>
        /// IDispatch wrapper for a comments collection; AddComment below is the creating call that
        /// goes with it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern object Comments 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get ;
        }
        /// <summary>
        /// IDispatch wrapper for a figures collection; AddFigure below is the creating call that
        /// goes with it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern object Figures 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get ;
        }
        /// <summary>
        /// Creates a new object on the server and returns it as an IDispatch wrapper typed object;
        /// the caller must cast or use late binding to configure it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(50)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();

        /// <summary>
        /// Same pattern as AddFigure, returning the created object as an IDispatch wrapper.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(51)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        /// <summary>
        /// Behavior as a DSLoadBehavior value, passed straight through to the server as an integer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.DSLoadBehavior Behavior 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set ;
        }
        /// <summary>
        /// IDispatch wrapper for an images collection, paired with AddImage.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(27)]
        public virtual extern object Images 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get ;
        }
        /// <summary>
        /// Creates an image object on the server and returns it as an IDispatch wrapper, in the
        /// same way as AddFigure and AddComment.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(52)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        /// <summary>
        /// Takes a dispatch identifier, for example 38 as declared on TotalMass, and returns an
        /// integer unit type from the server; what an identifier not declared on this class yields
        /// is up to the server.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(28)]
        public virtual extern int get_UnitTypeByDispid([global::System.Runtime.InteropServices.InAttribute()] int dispid);

        /// <summary>
        /// String counterpart of get_UnitTypeByDispid: passing 16, the ID on Magnitude, returns
        /// that member's unit as a managed copy of the server's BSTR.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(29)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern System.String get_UnitStringByDispid([global::System.Runtime.InteropServices.InAttribute()] int dispid);

        /// <summary>
        /// Returns the server's name for the parameter with the given dispatch identifier, so code
        /// holding only an ID, such as 31 for PinballSize, can label it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(30)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern System.String get_ParamNameByDispid([global::System.Runtime.InteropServices.InAttribute()] int dispid);

        /// <summary>
        /// Double value under dispatch ID 31, read and written on the server.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual extern double PinballSize 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set ;
        }
        /// <summary>
        /// Creates an object on the server and returns it as an IDispatch wrapper, the creating
        /// call that goes with CommandEditors.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(58)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddCommandEditor();

        /// <summary>
        /// IDispatch wrapper for the collection that AddCommandEditor adds to; like every member
        /// here it is fetched from the server on each access.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(59)]
        public virtual extern object CommandEditors 
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get ;
        }
    }
}
