/*
 * Declares IDSRemotePointAuto, the managed view of a COM dual interface, so .NET code can read and
 * write properties and call methods on a COM object that implements it. No member has a body: the
 * runtime builds each call from the declaration, using the vtable slot given by declaration order
 * for early binding, or the DispId for IDispatch callers. Strings cross as BSTRs, object-typed
 * members as IDispatch pointers, and enum-typed members as their underlying integers. Members
 * default to PreserveSig false, so a failing HRESULT from the server is thrown as an exception and
 * the declared return type is the method's retval.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// The Guid is the interface IID. Casting a COM object to this type sends QueryInterface for
    /// it, and the cast throws InvalidCastException if the object refuses. Because the interface is
    /// dual, its slots follow the three IUnknown and four IDispatch slots: Name's getter is slot 7
    /// counting from zero and its setter slot 8. Inserting, removing or reordering members shifts
    /// every later slot and sends early-bound calls to the wrong server method, even when every
    /// DispId stays correct.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [global::System.Runtime.InteropServices.Guid("1f9271dd-b9ca-4157-9bb6-c732e4b4c1fa")]
    public interface IDSRemotePointAuto
    {
    
        /// <summary>
        /// The getter and setter both carry DispId 1, so COM sees them as one get/put property
        /// pair. The string is marshaled as a BSTR in both directions, and the setter's value is
        /// passed inbound only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    
        /// <summary>
        /// Only a getter is declared, so assigning Class from C# fails to compile rather than
        /// failing at run time.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        int Class
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }
    
        /// <summary>
        /// The returned IDispatch pointer reaches managed code as a runtime callable wrapper typed
        /// as object, and a null pointer arrives as null. Callers must cast the result or use
        /// dynamic before they can reach its members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        object Parent
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
    
        /// <summary>
        /// Read-only, and marshaled the same way as Parent: an IDispatch-wrapped object that
        /// callers must cast themselves.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        object Children
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
    
        /// <summary>
        /// Read-only. The server's value arrives as the enum's underlying integer, so a number with
        /// no named member still comes through as a valid enum value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        global::Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }
    
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        object Comments
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
    
        /// <summary>
        /// The enum value is sent and received as its underlying integer. The same enum type is the
        /// first argument of SetPropertiesForPromote.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        global::Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(15)]
            get;

            [global::System.Runtime.InteropServices.DispIdAttribute(15)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Only a setter exists, so managed code can pass an IDispatch object in but never read it
        /// back through this member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        object GeometrySelection
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(16)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// A signed int here, while SetPropertiesForPromote takes its componentId as uint, so
        /// moving a value between the two needs a cast.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        int ComponentSelection
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(17)]
            get;

            [global::System.Runtime.InteropServices.DispIdAttribute(17)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// DispId 2 sits after DispId 17 in declaration order. The vtable position follows the
        /// declaration and the dispatch id follows the attribute, and the two orders do not depend
        /// on each other.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        int ID
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }

        /// <summary>
        /// Read-write int with DispId 14, declared after ID, so its vtable slot follows ID's
        /// getter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        int CoordinateSystemSelection
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(14)]
            get;

            [global::System.Runtime.InteropServices.DispIdAttribute(14)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// LocationX, LocationY and LocationZ are three separate doubles with consecutive DispIds
        /// 18, 19 and 20. No single call here sets all three, so each coordinate is assigned in its
        /// own round trip.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        double LocationX
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(18)]
            get;

            [global::System.Runtime.InteropServices.DispIdAttribute(18)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        double LocationY
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(19)]
            get;

            [global::System.Runtime.InteropServices.DispIdAttribute(19)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        double LocationZ
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(20)]
            get;

            [global::System.Runtime.InteropServices.DispIdAttribute(20)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Write-only like GeometrySelection: an IDispatch object goes in, and nothing on this
        /// interface returns it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        object LocationSelection
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(21)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// In a COM interface a bool marshals by default as VARIANT_BOOL, a two-byte value where
        /// true is -1. The runtime converts it to and from a .NET bool.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        bool Suppressed
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            get;

            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// A read-write enum crossed as its underlying integer, with DispId 12.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        global::Melmedex.Common.Interop.DSObjectTypes.DSLoadBehavior Behavior
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            get;

            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read-write double. Only the type is declared, so any range limits apply on the server
        /// side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        double PinballSize
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            get;

            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
    
        /// <summary>
        /// A read-write enum with DispId 25, which comes just before the six per-axis DOF
        /// properties that follow.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        global::Melmedex.Common.Interop.DSObjectTypes.DSRemotePointDOFSelectionType DOFSelection
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(25)]
            get;

            [global::System.Runtime.InteropServices.DispIdAttribute(25)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// This and the next five properties all use DOFActiveOrInactive, with DispIds 26 to 31: X,
        /// Y and Z for Component, then X, Y and Z for Rotation. Each axis is read and set on its
        /// own.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(26)]
        global::Melmedex.Common.Interop.DSObjectTypes.DOFActiveOrInactive ComponentXActiveOrInactive
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(26)]
            get;

            [global::System.Runtime.InteropServices.DispIdAttribute(26)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(27)]
        global::Melmedex.Common.Interop.DSObjectTypes.DOFActiveOrInactive ComponentYActiveOrInactive
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(27)]
            get;

            [global::System.Runtime.InteropServices.DispIdAttribute(27)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(28)]
        global::Melmedex.Common.Interop.DSObjectTypes.DOFActiveOrInactive ComponentZActiveOrInactive
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(28)]
            get;

            [global::System.Runtime.InteropServices.DispIdAttribute(28)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(29)]
        global::Melmedex.Common.Interop.DSObjectTypes.DOFActiveOrInactive RotationXActiveOrInactive
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(29)]
            get;

            [global::System.Runtime.InteropServices.DispIdAttribute(29)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(30)]
        global::Melmedex.Common.Interop.DSObjectTypes.DOFActiveOrInactive RotationYActiveOrInactive
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(30)]
            get;

            [global::System.Runtime.InteropServices.DispIdAttribute(30)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(31)]
        global::Melmedex.Common.Interop.DSObjectTypes.DOFActiveOrInactive RotationZActiveOrInactive
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(31)]
            get;

            [global::System.Runtime.InteropServices.DispIdAttribute(31)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Marshaled as VARIANT_BOOL, the same way as Suppressed.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(32)]
        bool GloballyAvailable
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(32)]
            get;

            [global::System.Runtime.InteropServices.DispIdAttribute(32)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// C# cannot declare a named property that takes an argument, so this parameterized getter
        /// appears as an ordinary method. The argument is a dispatch id, the same kind of number as
        /// the DispId values in this interface, for example 13 on PinballSize.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        int get_UnitTypeByDispid([global::System.Runtime.InteropServices.In()] int dispid);
    
        /// <summary>
        /// Takes a dispatch id like get_UnitTypeByDispid, but returns a BSTR string instead of an
        /// int.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_UnitStringByDispid([global::System.Runtime.InteropServices.In()] int dispid);
    
        /// <summary>
        /// Takes a dispatch id and returns a BSTR, following the same pattern as the two methods
        /// above.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_ParamNameByDispid([global::System.Runtime.InteropServices.In()] int dispid);
    
        /// <summary>
        /// Takes no arguments and returns an IDispatch-wrapped object typed as object. AddFigure,
        /// AddCommandEditor and AddImage have the same shape.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(61)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddComment();
    
        [global::System.Runtime.InteropServices.DispIdAttribute(62)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddFigure();
    
        [global::System.Runtime.InteropServices.DispIdAttribute(63)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddCommandEditor();

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, so together they form the get/put pair of a
        /// single property indexed by a uint. They are declared as two methods because C# has no
        /// named indexed properties.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10006)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_Tag([global::System.Runtime.InteropServices.In()] uint index);

        /// <summary>
        /// The uint index comes first and the new BSTR value second, matching the COM put order for
        /// an indexed property.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10006)]
        void set_Tag([global::System.Runtime.InteropServices.In()] uint index,
            [global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
    
        /// <summary>
        /// AddTag, RemoveTag, get_IsTagInUse and TagCount use DispIds 10002 to 10005, next to the
        /// 10006 used by the Tag accessors. Each one passes its string as a BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10003)]
        void AddTag(
            [global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
    
        [global::System.Runtime.InteropServices.DispIdAttribute(10004)]
        void RemoveTag(
            [global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
    
        /// <summary>
        /// The bool result is marshaled as VARIANT_BOOL and converted to a .NET bool.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10005)]
        bool get_IsTagInUse([global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Because TagCount is a uint, TagCount - 1 with no tags wraps to 4294967295 instead of -1.
        /// Write loops as i &lt; TagCount, not i &lt;= TagCount - 1.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10002)]
        uint TagCount
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(10002)]
            get;
        }
    
        /// <summary>
        /// Same shape as AddComment: no arguments, and an IDispatch-wrapped object comes back.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(65)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddImage();
    
        /// <summary>
        /// A read-write BSTR with DispId 67. It is the only way to read the beam material name,
        /// since BeamMaterialNameWithoutNotify declares no getter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(67)]
        string BeamMaterialName
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(67)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            [global::System.Runtime.InteropServices.DispIdAttribute(67)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// A read-write double with DispId 68. It is the readable counterpart of the write-only
        /// BeamRadiusWithoutNotify.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(68)]
        double BeamRadius
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(68)]
            get;

            [global::System.Runtime.InteropServices.DispIdAttribute(68)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Write-only, with its own DispId 69 separate from BeamMaterialName's 67, so the server
        /// handles it as a distinct member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(69)]
        string BeamMaterialNameWithoutNotify
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(69)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Write-only double with DispId 70, distinct from BeamRadius's 68, and readable only
        /// through BeamRadius.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(70)]
        double BeamRadiusWithoutNotify
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(70)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
    
        /// <summary>
        /// A read-write BSTR property with DispId 71.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(71)]
        string PilotNodeName
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(71)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            [global::System.Runtime.InteropServices.DispIdAttribute(71)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    
        /// <summary>
        /// Sets a define-by value and a component id in one call. The id is a uint, so an int such
        /// as ComponentSelection must be cast, and in an unchecked context -1 becomes 4294967295.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(72)]
        void SetPropertiesForPromote([global::System.Runtime.InteropServices.In()] global::Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType defineBy, [global::System.Runtime.InteropServices.In()] uint componentId);
    
        /// <summary>
        /// Both the getter and the setter pass an IDispatch-wrapped object. Any object assigned
        /// here must expose IDispatch to marshal as declared.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(73)]
        object ScopedObjectIds
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(73)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;

            [global::System.Runtime.InteropServices.DispIdAttribute(73)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
    
        /// <summary>
        /// Takes an int id and returns a bool marshaled as VARIANT_BOOL. Like the other get_
        /// members, it is called as a method from managed code.
        /// </summary>
        bool get_CanAddId([global::System.Runtime.InteropServices.In()] int lDSId);
    
        /// <summary>
        /// A read-write enum with DispId 74, crossed as its underlying integer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(74)]
        global::Melmedex.Common.Interop.DSObjectTypes.DSRemotePointPilotNodeScopingType PilotNodeScopingType
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(74)]
            get;

            [global::System.Runtime.InteropServices.DispIdAttribute(74)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
    
        /// <summary>
        /// A read-write int with DispId 75.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(75)]
        int ConstructionPointSelection
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(75)]
            get;

            [global::System.Runtime.InteropServices.DispIdAttribute(75)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
    
        /// <summary>
        /// A bool marshaled as VARIANT_BOOL, with DispId 76, the last member and so the last vtable
        /// slot.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(76)]
        bool RelaxationMethod
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(76)]
            get;

            [global::System.Runtime.InteropServices.DispIdAttribute(76)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
    }
}
