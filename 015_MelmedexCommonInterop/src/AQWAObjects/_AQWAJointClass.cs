/*
 * Wraps a COM class as a .NET class, so managed code can create a joint object and read or change
 * its settings. Every member is extern and runtime-implemented, and no logic runs in managed code.
 * Each get, set or call goes through the interop layer to the COM object named by the class GUID,
 * and the DispId on a member fixes which dispatch slot it reaches. Shared properties appear twice:
 * once as public virtual members and once as explicit IAQWAObjectCommonHelper members with the
 * same DispIds, so both routes reach the same slot. Low DispIds (1 to 25, plus 56) carry general
 * object state, and 101 to 121 carry joint settings.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    
    
    /// <summary>
    /// ComImport marks this as a wrapper for an existing COM class. Constructing it with new makes
    /// the runtime create the COM object whose CLSID is the Guid below, and the class can hold no
    /// managed implementation of its own. The TypeLibType value 2 is TypeLibTypeFlags.FCanCreate,
    /// which marks the type as creatable. ClassInterfaceType.None means no automatic class
    /// interface is produced for the type, so callers work through the interfaces in the
    /// declaration.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.GuidAttribute("0d8630d8-af67-4700-918f-9a2b9d701601")]
    public class _AQWAJointClass : IAQWAJoint, IAQWAObjectCommonHelper
    {
        
        /// <summary>
        /// Read-only uint from dispatch slot 11. The explicit IAQWAObjectCommonHelper.ID further
        /// down uses the same slot, so both return whatever the COM object reports. Nothing is
        /// cached on the managed side: each read is a new call across the boundary.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern uint ID
        {
            // InternalCall with no body means the runtime supplies this getter and forwards it to
            // the COM object. A failing HRESULT from the object surfaces here as an exception, not
            // as a return value.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
        }

        /// <summary>
        /// Class reports the object's KAQWAClassID through slot 12. It has no setter, so managed
        /// code can read the kind but never change it through this class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern KAQWAClassID Class
        {
            // The enum value arrives as its underlying integer and is cast to KAQWAClassID with no
            // managed check. A number with no named member would still come through as a value of
            // the enum type.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
        }

        /// <summary>
        /// Name at slot 1 is read-write, with both accessors marshaled as BSTR. On the way in, the
        /// managed string is copied into a COM-allocated string; on the way out, the returned BSTR
        /// is turned into a managed string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name
        {
            // The return attribute makes the marshaler copy the returned BSTR into a managed
            // string and release it. Callers never handle COM string memory themselves.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The new name is passed in only. No managed code checks for empty, null or duplicate
            // names, so any such rule can only be enforced inside the COM object. A rejection
            // shows up as an exception if the object returns a failing HRESULT.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// IsPropagated (slot 24), IsLinked (slot 25) and LinkedItemName (slot 23) are each fetched
        /// by a separate call. Reading them one after another therefore does not give a consistent
        /// snapshot if the object changes between the calls.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern bool IsPropagated
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(24)]
            get;
        }

        /// <summary>
        /// Read-only flag. Its value can change only through the COM object, never through a setter
        /// here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern bool IsLinked
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(25)]
            get;
        }

        /// <summary>
        /// Read-only BSTR at slot 23. What it returns when IsLinked is false is entirely up to the
        /// COM object, because no managed code here ties the two together.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern string LinkedItemName
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(23)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// NameSuffix (slot 5) and Hash (slot 6) are read-write BSTR strings, like Name. Setting
        /// one does not touch the others on the managed side, so any link between Name, NameSuffix
        /// and Hash can only be kept by the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern string NameSuffix
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // Same in-only BSTR pattern as Name's setter. The caller keeps its managed string, and
            // the marshaler creates and frees the temporary BSTR around the call.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Hash is assignable from managed code like any other string here; nothing on this side
        /// computes or checks it before it is sent to slot 6.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern string Hash
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Image at slot 13 is read-write through the class. The explicit
        /// IAQWAObjectCommonHelper.Image below has only a getter, so code that holds the object
        /// through that interface can read this string but not assign it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern string Image
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// SelectedImage at slot 14 has only a getter, both here and through the helper interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern string SelectedImage
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(14)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// ChildrenCount at slot 15 is the count that goes with get_Children. No managed code
        /// checks the index passed to get_Children against this count, so the COM object alone
        /// decides which indexes are valid and what an out-of-range index does.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern int ChildrenCount
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(15)]
            get;
        }

        /// <summary>
        /// Visibility at slot 2 is a string rather than a bool, so its allowed values are whatever
        /// strings the COM object accepts. A value it refuses shows up as an exception from the
        /// setter, and only if a failing HRESULT is returned.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern string Visibility
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// ButtonPress at slot 19 takes a dispid and an object marshaled as an IDispatch pointer. A
        /// managed object passed as pDisp reaches the COM side through a COM callable wrapper.
        /// Since the method returns void, success is seen only by the absence of an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern void ButtonPress([global::System.Runtime.InteropServices.InAttribute()] int dispid, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// UpdateType at slot 4 reads and writes a KAQWAUpdateType. The enum crosses the boundary
        /// as its integer, so a value such as (KAQWAUpdateType)99 made by a cast in managed code is
        /// passed on unchecked.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern KAQWAUpdateType UpdateType
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
            // Setter is in-only. Whether the object accepts every enum value is decided on the COM
            // side.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// ShowIfBetaOnly at slot 7 is a read-write bool, stored and interpreted entirely by the
        /// COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern bool ShowIfBetaOnly
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// UptoDateState at slot 20 returns a KAQWAIconState and has no setter. It is fetched anew
        /// on every read, so two reads can differ if the object's state changes in between.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern KAQWAIconState UptoDateState
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(20)]
            get;
        }

        /// <summary>
        /// IsAnalysisSpecific (slot 21) and IsHiddenFromTree (slot 22) are read-only flags that the
        /// COM object reports.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern bool IsAnalysisSpecific
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(21)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern bool IsHiddenFromTree
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(22)]
            get;
        }

        /// <summary>
        /// In C# this is a plain method, not an indexed property, so it is called as
        /// get_ParamNameByDispid(id) and returns a BSTR converted to a managed string. The result
        /// for an id the object does not recognise is up to the object, possibly an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([global::System.Runtime.InteropServices.InAttribute()] int dispid);

        /// <summary>
        /// get_UnitType takes the same kind of dispid argument and returns a KAQWAType. A caller
        /// wanting both the name and the type for one dispid makes two separate calls, one here and
        /// one to get_ParamNameByDispid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern KAQWAType get_UnitType([global::System.Runtime.InteropServices.InAttribute()] int dispid);

        /// <summary>
        /// UnmanagedType.Struct on an object return means the result comes back as a VARIANT. The
        /// runtime converts it by its variant type: a COM interface pointer becomes a runtime
        /// callable wrapper that must be cast to the expected interface, and an empty variant
        /// becomes null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Children([global::System.Runtime.InteropServices.InAttribute()] int i);

        /// <summary>
        /// Type (slot 102) holds the joint's KAQWAJointType and Connectivity (slot 103) its
        /// KAQWAJointConnectionType. Both are plain read-write enums, and no managed code ties them
        /// to the stiffness, damping or friction values below.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(102)]
        public virtual extern KAQWAJointType Type
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(102)]
            get;
            // Assigning Type sends only this one value; it does not reset or recompute any other
            // property on the managed side.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(102)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Connectivity is independent of Type in this class; any rule about which connection types
        /// suit which joint types has to live in the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(103)]
        public virtual extern KAQWAJointConnectionType Connectivity
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(103)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(103)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// ConnPointStrB (slot 101), ConnPoint (slot 116) and ConnPointStrA (slot 115) are three
        /// separate read-write strings. Each setter sends only its own value, and nothing here
        /// keeps the three consistent with one another.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        public virtual extern string ConnPointStrB
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(101)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(101)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// ConnPoint's slot 116 sits next to ConnPointStrA's 115 and far from ConnPointStrB's 101.
        /// The DispId, not the member's position in the class, decides which value is reached.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(116)]
        public virtual extern string ConnPoint
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(116)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(116)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Setting ConnPointStrA does not update ConnPoint or ConnPointStrB on the managed side;
        /// read them again afterwards to see any change the object made.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(115)]
        public virtual extern string ConnPointStrA
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(115)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(115)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// StiffX, StiffY and StiffZ (slots 104 to 106) are read-write doubles passed across
        /// unchanged. Nothing on the managed side rejects negative, NaN or infinite values, so any
        /// limit lives in the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(104)]
        public virtual extern double StiffX
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(104)]
            get;
            // Writing 0 sends exactly 0.0. No managed default, rounding or clamping is applied
            // before the call.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(104)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(105)]
        public virtual extern double StiffY
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(105)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(105)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(106)]
        public virtual extern double StiffZ
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(106)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(106)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// DampX, DampY and DampZ (slots 107 to 109) follow the stiffness pattern. Setting the X
        /// value sends one call and leaves Y and Z untouched on the managed side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(107)]
        public virtual extern double DampX
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(107)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(107)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(108)]
        public virtual extern double DampY
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(108)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(108)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(109)]
        public virtual extern double DampZ
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(109)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(109)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// StiffLAX and StiffLAY use slots 118 and 119, after the friction slots, and DampLAX and
        /// DampLAY use 120 and 121. Reordering these members changes nothing, but editing a DispId
        /// would send the property to a different value on the COM side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(118)]
        public virtual extern double StiffLAX
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(118)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(118)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(119)]
        public virtual extern double StiffLAY
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(119)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(119)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// DampLAX at slot 120 pairs with StiffLAX at 118 in naming only; the two are set and read
        /// independently.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(120)]
        public virtual extern double DampLAX
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(120)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(120)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(121)]
        public virtual extern double DampLAY
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(121)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(121)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// FrictionTran, FrictionRot, FrictionAxial and FrictionMom use the consecutive slots 110
        /// to 113 as read-write doubles. Each assignment is its own call, so setting all four makes
        /// four round trips with no grouping and no rollback if a later one fails.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(110)]
        public virtual extern double FrictionTran
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(110)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(110)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(111)]
        public virtual extern double FrictionRot
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(111)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(111)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Like the other friction values, FrictionAxial goes to the object as given. A failure on
        /// this setter leaves any friction values already set in place.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(112)]
        public virtual extern double FrictionAxial
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(112)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(112)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(113)]
        public virtual extern double FrictionMom
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(113)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(113)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// FixedPoint at slot 114 is a uint, so a C# int must be cast before assignment. In
        /// unchecked code a cast of -1 becomes 4294967295, which is then sent as is.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(114)]
        public virtual extern uint FixedPoint
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(114)]
            get;
            // In-only setter with no managed range check; whether the number must refer to an
            // existing item is decided by the COM object.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(114)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// StateCheck at slot 117 takes no arguments and returns nothing. It reports a problem only
        /// through an exception from a failing HRESULT, and any other effect shows only in later
        /// property reads.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(117)]
        public virtual extern void StateCheck();

        /// <summary>
        /// The explicit IAQWAObjectCommonHelper members start here and reuse the public members'
        /// DispIds, 11 in this case. C# routes calls made through a variable of the helper
        /// interface type to these explicit versions, and calls through a class reference to the
        /// public ones. Both reach the same slot.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        extern uint Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ID
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        extern KAQWAClassID Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Class
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
        }

        /// <summary>
        /// Uses the same BSTR marshaling as the public Name, so assigning through either the class
        /// or the helper interface sends the same string to slot 1.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Name
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only through the interface as well, matching the public IsPropagated at slot 24.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsPropagated
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(24)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsLinked
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(25)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.LinkedItemName
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(23)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.NameSuffix
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Hash
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only here. To assign slot 13, code must use the class's public Image setter rather
        /// than this interface member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Image
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.SelectedImage
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(14)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Interface copy of ChildrenCount at slot 15; it returns the same count as the public
        /// property.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        extern int Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ChildrenCount
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(15)]
            get;
        }

        /// <summary>
        /// The interface Visibility repeats slot 2 with both accessors, so helper-interface callers
        /// can change it just as class callers can.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Visibility
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// The interface ButtonPress keeps the IDispatch marshaling of pDisp, so a managed object
        /// is wrapped the same way whichever route makes the call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        extern void Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ButtonPress([global::System.Runtime.InteropServices.InAttribute()] int dispid, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// UpdateType (slot 4) and ShowIfBetaOnly (slot 7) stay read-write through the helper
        /// interface, with the same in-only setters as the public versions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        extern KAQWAUpdateType Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UpdateType
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ShowIfBetaOnly
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// UptoDateState, IsAnalysisSpecific and IsHiddenFromTree are get-only through the helper
        /// interface too, matching slots 20, 21 and 22.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        extern KAQWAIconState Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UptoDateState
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(20)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsAnalysisSpecific
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(21)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsHiddenFromTree
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(22)]
            get;
        }

        /// <summary>
        /// ParentID is a read-only uint whose getter is supplied by the runtime. With no setter,
        /// the parent link cannot be changed through this class.
        /// </summary>
        public virtual extern uint ParentID
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// PropertiesCount at slot 56 is a read-only int. InternalCall together with
        /// MethodCodeType.Runtime states that the runtime, not managed code, provides the getter.
        /// </summary>
        [DispId(56)]
        public virtual extern int PropertiesCount { [DispId(56)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    }
}
