using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// Provides automation control of an application-defined spring object.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("47638565-4b2c-4202-83cd-cb721b2bdba2")]
    public class _DSSpringAutoClass : IDSSpringAuto
    {
        /// <summary>
        /// Gets or sets the name of the spring object.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            // Every extern accessor in this class carries InternalCall, and the runtime forwards
            // it to the wrapped COM object. There is no managed body to step into, and failures
            // arrive as COMException.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // Both accessors share DispId 1, matching the property's DispId. Late-bound callers
            // find the getter and the setter by that one number, so it must stay in step with
            // IDSSpringAuto.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Returns the internal ID of this spring.
        /// </summary>
        [DispId(2)]
        public virtual extern int ID
        {
            // The getter is read-only. Scripts cannot assign an ID, and an attempt fails at
            // compile time for early-bound callers.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        /// <summary>
        /// Returns the database class of this spring.
        /// </summary>
        [DispId(3)]
        public virtual extern int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// Returns the parent object of this object.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent
        {
            // An IDispatch pointer is wrapped in a runtime callable wrapper. Cast it to the
            // expected interface, or use dynamic, before calling into it.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Returns the children of this object.
        /// </summary>
        [DispId(5)]
        public virtual extern object Children
        {
            // This also comes back as IDispatch, so a fresh wrapper is handed out per call;
            // compare objects by ID rather than by reference.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Returns the parameters of this object.
        /// </summary>
        [DispId(6)]
        public virtual extern object Parameters
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Returns the state of this object.
        /// </summary>
        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        /// <summary>
        /// Gets or sets the spring type for this object.
        /// </summary>
        [DispId(10)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSSpringType SpringType
        {
            // An enum property is marshaled as its underlying integer. Adding or reordering
            // members in DSSpringType must keep the numeric values the COM object expects.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets the spring scoping for this object.
        /// </summary>
        [DispId(23)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSSpringScopingType SpringScopingType
        {
            // The DispId is 23 even though this is declared near 10. DispIds here are not
            // sequential by position, so always copy them from the interface instead of inferring
            // them from order.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets the geometry definition type for this object.
        /// </summary>
        [DispId(28)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            // GeometryDefineBy coexists with the side-specific ReferenceGeometryDefineBy and
            // MobileGeometryDefineBy, at DispIds 58 and 59. Each is a separate property on the COM
            // side.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets the reference component for this object.
        /// </summary>
        [DispId(29)]
        public virtual extern int ReferenceComponent
        {
            // The reference side uses a plain int while the remote point selections use uint. Do
            // not swap the two types, because the marshaled width and sign must match the
            // interface.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets the remote point selection for reference for this object.
        /// </summary>
        [DispId(53)]
        public virtual extern uint ReferenceRemotePointSelection
        {
            // This is unsigned, so a negative int from script code has to be converted explicitly.
            // In C#, unchecked((uint)-1) becomes 4294967295.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            [param: In]
            set;
        }

        /// <summary>
        /// Sets the geometry set for reference location for this object.
        /// </summary>
        [DispId(12)]
        public virtual extern object ReferenceSet
        {
            // This property has a setter only. C# rejects any read at compile time, so read the
            // selection back through ReferenceBodyName or ReferenceSetString.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Gets the name of the geometry set for reference location for this object.
        /// </summary>
        [DispId(18)]
        public virtual extern string ReferenceBodyName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Gets or sets the coordinate system reference for this object.
        /// </summary>
        [DispId(14)]
        public virtual extern int ReferenceCoordinateSystemSelection
        {
            // The coordinate system selection for the reference location is an int. The location
            // X, Y and Z values are presumably interpreted against it.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets X-coordinate for reference location for this object.
        /// </summary>
        [DispId(31)]
        public virtual extern double ReferenceLocationX
        {
            // A double passed by value. DispIds 31 to 33 cover X to Z for the reference location,
            // and 35 to 37 do the same for the mobile location.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets Y-coordinate for reference location for this object.
        /// </summary>
        [DispId(32)]
        public virtual extern double ReferenceLocationY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets Z-coordinate for reference location for this object.
        /// </summary>
        [DispId(33)]
        public virtual extern double ReferenceLocationZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            [param: In]
            set;
        }

        /// <summary>
        /// Sets the reference location selection for this object.
        /// </summary>
        [DispId(34)]
        public virtual extern object ReferenceLocationSelection
        {
            // Write-only, like ReferenceSet. A null argument marshals as a null IDispatch pointer,
            // and what the COM side does with it is its own concern.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Returns the reference set as a string for this object.
        /// </summary>
        [DispId(16)]
        public virtual extern string ReferenceSetString
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Gets or sets the behavior type for reference location for this object.
        /// </summary>
        [DispId(42)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSLoadBehavior SpringReferenceBehavior
        {
            // This uses the shared DSLoadBehavior enum, with SpringMobileBehavior at DispId 43 as
            // its mobile counterpart.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets the size of pinball for reference location for this object.
        /// </summary>
        [DispId(44)]
        public virtual extern double SpringReferencePinballSize
        {
            // Pinball size is a double. The unit is not fixed by this wrapper, so query
            // get_UnitStringByDispid(44) before displaying it.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets mobile component for this object.
        /// </summary>
        [DispId(30)]
        public virtual extern int MobileComponent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets the remote point selection for mobile location for this object.
        /// </summary>
        [DispId(54)]
        public virtual extern uint MobileRemotePointSelection
        {
            // Unsigned like ReferenceRemotePointSelection, and it follows the same rule for
            // conversion from signed values.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            [param: In]
            set;
        }

        /// <summary>
        /// Sets the geometry set for mobile location for this object.
        /// </summary>
        [DispId(13)]
        public virtual extern object MobileSet
        {
            // Write-only. The mobile selection is read back through MobileBodyName,
            // MobileSetString or NumMobile instead.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Returns the name of the geometry set for mobile location for this object.
        /// </summary>
        [DispId(19)]
        public virtual extern string MobileBodyName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Gets or sets the coordinate system for mobile location for this object.
        /// </summary>
        [DispId(15)]
        public virtual extern int MobileCoordinateSystemSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets the value for X-coordinate for mobile location for this object.
        /// </summary>
        [DispId(35)]
        public virtual extern double MobileLocationX
        {
            // The mobile-location X coordinate lives at DispId 35. Its unit can be read with
            // get_UnitStringByDispid(35).
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets the value for Y-coordinate for mobile location for this object.
        /// </summary>
        [DispId(36)]
        public virtual extern double MobileLocationY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets the value for Z-coordinate for mobile location for this object.
        /// </summary>
        [DispId(37)]
        public virtual extern double MobileLocationZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            [param: In]
            set;
        }

        /// <summary>
        /// Sets the mobile location selection for this object.
        /// </summary>
        [DispId(38)]
        public virtual extern object MobileLocationSelection
        {
            // Write-only IDispatch setter. Nothing is echoed back through this member, so a script
            // that needs to confirm the result must query the related getters.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Returns the mobile set as a string for this object.
        /// </summary>
        [DispId(17)]
        public virtual extern string MobileSetString
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Gets or sets the type of load behavior for mobile location for this object.
        /// </summary>
        [DispId(43)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSLoadBehavior SpringMobileBehavior
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(43)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(43)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets the size of pinball for mobile location for this object.
        /// </summary>
        [DispId(45)]
        public virtual extern double SpringMobilePinballSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(45)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(45)]
            [param: In]
            set;
        }

        /// <summary>
        /// Returns comments of this object.
        /// </summary>
        [DispId(20)]
        public virtual extern object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Retrieves the figures associated with this object.
        /// </summary>
        [DispId(21)]
        public virtual extern object Figures
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Retrieves the list of all prototypes associated with this object.
        /// </summary>
        [DispId(22)]
        public virtual extern object Prototypes
        {
            // The value comes back as a VARIANT boxed into object rather than as an IDispatch
            // pointer, so callers must inspect its runtime type before casting it to a collection.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        /// <summary>
        /// Creates a new comment.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        /// <summary>
        /// Creates a new figure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();

        /// <summary>
        /// Gets or sets the longitudinal stiffness for this object.
        /// </summary>
        [DispId(24)]
        public virtual extern object SpringLongStiffness
        {
            // Stiffness travels as a VARIANT. The getter can return a plain number or another
            // variant payload, so test the boxed type before unboxing to double.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            // Any boxed value is marshaled into a VARIANT here. The COM object decides which
            // payloads it accepts, and a rejected one surfaces as a COMException on assignment.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Gets or sets the torsional stiffness for this object.
        /// </summary>
        [DispId(25)]
        public virtual extern double SpringTorsStiffness
        {
            // Torsional stiffness is a plain double, unlike the VARIANT-typed longitudinal
            // stiffness. Setters cannot pass a table or any non-numeric value here.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets the longitudinal damping for this object.
        /// </summary>
        [DispId(26)]
        public virtual extern double SpringLongDamping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets the torsional damping for this object.
        /// </summary>
        [DispId(27)]
        public virtual extern double SpringTorsDamping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets the preload type for this object.
        /// </summary>
        [DispId(48)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSSpringPreloadType SpringPreloadType
        {
            // Preload type is an enum. Load, torque, length and rotation sit at DispIds 49 to 52,
            // and each is a separate double.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(48)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(48)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets the preload load for this object.
        /// </summary>
        [DispId(49)]
        public virtual extern double SpringPreloadLoad
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(49)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(49)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets the preload torque for this object.
        /// </summary>
        [DispId(50)]
        public virtual extern double SpringPreloadTorque
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets the preload length for this object.
        /// </summary>
        [DispId(51)]
        public virtual extern double SpringPreloadLength
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets the preload rotation for this object.
        /// </summary>
        [DispId(52)]
        public virtual extern double SpringPreloadRotation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets whether this object is suppressed.
        /// </summary>
        [DispId(11)]
        public virtual extern bool Suppressed
        {
            // Suppressed is writable, while SuppressedForSolve at DispId 70 is read-only. The two
            // are separate properties.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In]
            set;
        }

        /// <summary>
        /// Returns images within this object.
        /// </summary>
        [DispId(39)]
        public virtual extern object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Creates a new image within this object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(62)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        /// <summary>
        /// Returns element reference for this object.
        /// </summary>
        [DispId(46)]
        public virtual extern uint ElementReference
        {
            // A read-only uint. Values above int.MaxValue, for example 3000000000, overflow if
            // they are cast to int in a checked context.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(46)]
            get;
        }

        /// <summary>
        /// Creates a new command editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(63)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddCommandEditor();

        /// <summary>
        /// Flips the reference and mobile surfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64)]
        public virtual extern void FlipReferenceMobileSurfaces();

        /// <summary>
        /// Returns the command editors within this object.
        /// </summary>
        [DispId(47)]
        public virtual extern object CommandEditors
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(47)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Returns the type of the unit on the specified property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        public virtual extern int get_UnitTypeByDispid([In] int dispid);

        /// <summary>
        /// Retrieves the current display string representation of the unit on a property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([In] int dispid);

        /// <summary>
        /// Returns the name of the parameter value for a given dispid.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);

        /// <summary>
        /// Gets or sets the reference geometry definition type for this object.
        /// </summary>
        [DispId(58)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType ReferenceGeometryDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets the mobile geometry definition type for this object.
        /// </summary>
        [DispId(59)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType MobileGeometryDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets whether this object is hidden.
        /// </summary>
        [DispId(65)]
        public virtual extern bool Hidden
        {
            // DispId 65 is set apart from the numbering near 64, which belongs to
            // FlipReferenceMobileSurfaces.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(65)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(65)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets the spring behavior for this object.
        /// </summary>
        [DispId(68)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSSpringBehavior SpringBehavior
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(68)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(68)]
            [param: In]
            set;
        }

        /// <summary>
        /// Returns the current spring length.
        /// </summary>
        [DispId(69)]
        public virtual extern double SpringLength
        {
            // Read-only. The current length is supplied by the COM object, so there is no setter
            // to assign it.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(69)]
            get;
        }

        /// <summary>
        /// Returns whether this object is suppressed for the solve.
        /// </summary>
        [DispId(70)]
        public virtual extern bool SuppressedForSolve
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(70)]
            get;
        }

        /// <summary>
        /// Returns the number of reference set entities.
        /// </summary>
        [DispId(71)]
        public virtual extern int NumReference
        {
            // NumReference and NumMobile are read-only ints that report set sizes. Use them after
            // assigning ReferenceSet or MobileSet.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(71)]
            get;
        }

        /// <summary>
        /// Returns the number of mobile set entities.
        /// </summary>
        [DispId(72)]
        public virtual extern int NumMobile
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(72)]
            get;
        }

        /// <summary>
        /// Gets or sets the material name for this object.
        /// </summary>
        [DispId(85)]
        public virtual extern string MaterialName
        {
            // A BSTR is copied into a managed string. Null and empty strings marshal differently,
            // so do not treat them as interchangeable.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(85)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The managed string is copied into a newly allocated BSTR for the call and released
            // by the marshaler afterwards.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(85)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Returns the associated EDA material's transfer ID.
        /// </summary>
        [DispId(86)]
        public virtual extern string EDAMaterialTransferId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(86)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Gets specific string tag at the index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);

        /// <summary>
        /// Sets specific string tag at the index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Adds the string tag to the tag list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Gets or sets the nonlinear longitudinal stiffness for this object.
        /// </summary>
        [DispId(73)]
        public virtual extern object SpringNonlinLongStiffness
        {
            // This is the same VARIANT contract as SpringLongStiffness, but under its own DispId
            // 73, so reading one never reflects a write to the other.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(73)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            // Assigning here goes through VARIANT marshaling as well. Keep the boxed shape
            // consistent with what the getter hands back when round-tripping a value.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(73)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Returns the boundary condition type for this object.
        /// </summary>
        [DispId(74)]
        public virtual extern int AnsBCType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(74)]
            get;
        }

        /// <summary>
        /// Returns Load Variation object associated with this object.
        /// </summary>
        [DispId(75)]
        public virtual extern object LoadVariation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(75)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Gets the data viewing mode for this object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(76)]
        public virtual extern int get_DataViewType([In] int iAnsBCLVType);

        /// <summary>
        /// Removes the specified string tag in the tag list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// Gets whether a string tag is present in the tag list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Get the number of string tags in the list.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount
        {
            // A uint count. Loop with a uint index from 0 to TagCount - 1 when calling get_Tag.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }

        /// <summary>
        /// Gets or sets the remote type for the reference application for this object.
        /// </summary>
        [DispId(77)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSRemoteApplicationType ReferenceAppliedBy
        {
            // Remote application type for the reference side, at DispId 77. The mobile side uses
            // DispId 78, so keep the two paired.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(77)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(77)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets the remote type for the mobile application for this object.
        /// </summary>
        [DispId(78)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSRemoteApplicationType MobileAppliedBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(78)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(78)]
            [param: In]
            set;
        }

        /// <summary>
        /// This method returns a collection of all prototypes associated with this object for a specific subset.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(79)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_PrototypesForSubset([In] int subset);

        /// <summary>
        /// Gets or sets the material name of the reference beam.
        /// </summary>
        [DispId(80)]
        public virtual extern string ReferenceBeamMaterialName
        {
            // Beam material names for the reference side sit at DispId 80 and the mobile side at
            // 82. The reference radius is 81 and the mobile radius 83, so the DispIds alternate
            // name, radius, name, radius.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(80)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(80)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Gets or sets the material name of the mobile beam.
        /// </summary>
        [DispId(82)]
        public virtual extern string MobileBeamMaterialName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(82)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(82)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Unchecks the parameters related to remote points.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(84)]
        public virtual extern void UncheckRemotePointRelatedParameters();

        /// <summary>
        /// Gets or sets the radius of the reference beam.
        /// </summary>
        [DispId(81)]
        public virtual extern double ReferenceBeamRadius
        {
            // The reference beam radius is a double. Check its unit with
            // get_UnitStringByDispid(81).
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(81)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(81)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets the radius of the mobile beam.
        /// </summary>
        [DispId(83)]
        public virtual extern double MobileBeamRadius
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(83)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(83)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets the element name for this spring.
        /// </summary>
        [DispId(87)]
        public virtual extern string SpringElementName
        {
            // DispId 87 is the highest spring-specific number here. New members must avoid every
            // DispId already in use, including the 10002 to 10006 tag block.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(87)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(87)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
