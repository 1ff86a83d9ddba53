/*
 * Wraps a COM catenary joint object so .NET code can read and change its common tree properties
 * and its joint values through ordinary property and method calls. Every member is extern with
 * MethodImplOptions.InternalCall and has no managed body, so each get, set or call crosses
 * straight into the COM object, and no state is kept on the managed side. Where a DispId attribute
 * is present, it names the dispatch member the call maps to. The common members appear twice: once
 * as public virtual members and once as explicit IAQWAObjectCommonHelper implementations carrying
 * the same DispIds. A call made through either the class or that interface therefore reaches the
 * same COM member.
 */
namespace Melmedex.Common.Interop.AQWAObjects {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// ComImport together with the Guid lets the runtime create and bind the COM object behind each
    /// instance, so constructing this class instantiates the registered COM class.
    /// ClassInterfaceType.None means no class interface is generated, and the object is reached
    /// only through the interfaces listed on the declaration.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("2D4C2AC2-3DEF-4C8C-9108-443116718644")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class _AQWACatenaryJointClass : IAQWACatenaryJoint, IAQWAObjectCommonHelper {
        
        /// <summary>
        /// Read-only identifier of the object, returned as an unsigned 32-bit value. The explicit
        /// IAQWAObjectCommonHelper.ID further down uses the same DispId 11, so both paths read the
        /// same value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern uint ID {
            // InternalCall is placed on each accessor rather than on the property, because it is
            // the accessor methods that have no IL body and must be bound by the runtime.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern KAQWAClassID Class {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
        }
        
        /// <summary>
        /// Name travels as a COM BSTR in both directions. On set, the In attribute limits
        /// marshaling to the way into the COM call, so the string is never copied back. DispId 1 is
        /// shared with IAQWAObjectCommonHelper.Name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// IsPropagated, IsLinked and LinkedItemName have getters only, so managed code can read
        /// them but has no way to change them through this class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern bool IsPropagated {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern bool IsLinked {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            get;
        }
        
        /// <summary>
        /// The linked item's name is returned as a BSTR. What it holds when IsLinked is false is
        /// decided by the COM object, not here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern string LinkedItemName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// NameSuffix is read and written as a BSTR and is independent of Name at this level:
        /// setting one here does not touch the other through any managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern string NameSuffix {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Hash can be read and written; the getter returns and the setter takes a BSTR under
        /// DispId 6.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern string Hash {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The public Image property has a setter, but the IAQWAObjectCommonHelper.Image version
        /// further down is read-only. Writing Image therefore needs a reference typed as this class
        /// rather than as that interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern string Image {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// SelectedImage is read-only on both the public path and the helper path.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern string SelectedImage {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// ChildrenCount is the count a caller reads before walking children with get_Children. The
        /// valid index range, and what happens for an index outside it, are set by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern int ChildrenCount {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            get;
        }
        
        /// <summary>
        /// The Visibility getter returns a BSTR; the setter passes its value In only, under the
        /// same DispId 2.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern string Visibility {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// The managed object passed as pDisp is marshaled as an IDispatch pointer, and dispid is
        /// passed as a plain int. Both are In-only, so the COM side's changes are not copied back
        /// into either argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ButtonPress([System.Runtime.InteropServices.InAttribute()] int dispid, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);
        
        /// <summary>
        /// UpdateType is read and written as the KAQWAUpdateType enumeration, whose underlying
        /// integer crosses the COM boundary as is.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern KAQWAUpdateType UpdateType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// ShowIfBetaOnly is a readable and writable bool under DispId 7, with both accessors
        /// present on the public and helper paths.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern bool ShowIfBetaOnly {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// UptoDateState, IsAnalysisSpecific and IsHiddenFromTree are read-only state flags; they
        /// have getters only on both the public and helper paths.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern KAQWAIconState UptoDateState {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern bool IsAnalysisSpecific {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern bool IsHiddenFromTree {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            get;
        }
        
        /// <summary>
        /// Takes one dispatch id and returns a BSTR as a managed string. The mapping from id to
        /// text lives entirely in the COM object. The name is used as it stands, and this method
        /// has no counterpart in the IAQWAObjectCommonHelper block.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// Takes a dispatch id, such as 102 used by StrMass below, and returns a KAQWAType value.
        /// Which ids give a meaningful answer is decided by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern KAQWAType get_UnitType([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// The result is marshaled as a COM VARIANT (UnmanagedType.Struct on object), so the caller
        /// receives whatever the variant holds as a plain object and must cast it. The index i is
        /// passed In only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Children([System.Runtime.InteropServices.InAttribute()] int i);
        
        /// <summary>
        /// Members from DispId 101 onward belong to the joint itself and sit apart from the common
        /// range 1 to 25 used above. JointOptions is read and written as the KAQWACompJoint
        /// enumeration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        public virtual extern KAQWACompJoint JointOptions {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(101)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(101)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// StrMass is a double passed by value in both directions. Its unit is not fixed here;
        /// get_UnitType takes a dispatch id such as 102 for this property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        public virtual extern double StrMass {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(102)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(102)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// WaterMass is a readable and writable double under DispId 103.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        public virtual extern double WaterMass {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(103)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(103)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// AddedMass is a readable and writable double under DispId 104; no range is checked on the
        /// managed side before the value reaches the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        public virtual extern double AddedMass {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(104)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(104)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// DragCdArea is a readable and writable double under DispId 105. As with the other joint
        /// values, validation, if any, happens in the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        public virtual extern double DragCdArea {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(105)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(105)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Takes no arguments and returns nothing, so the only signal back to managed code is an
        /// exception raised from a failing HRESULT, or changes seen later through the properties.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StateCheck();
        
        /// <summary>
        /// From here the IAQWAObjectCommonHelper members are implemented explicitly. They are
        /// reachable only through a reference of that interface type, and they repeat the public
        /// members' DispIds so both paths hit the same COM members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        extern uint IAQWAObjectCommonHelper.ID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
        }
        
        /// <summary>
        /// The helper's Name uses the same BSTR marshaling as the public Name in both directions,
        /// so the two cannot drift apart in how the string is converted.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        extern string IAQWAObjectCommonHelper.Name {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        extern bool IAQWAObjectCommonHelper.IsPropagated {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        extern bool IAQWAObjectCommonHelper.IsLinked {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        extern string IAQWAObjectCommonHelper.LinkedItemName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        extern string IAQWAObjectCommonHelper.Hash {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Unlike the public Image property, this explicit version has no setter, so code holding
        /// only an IAQWAObjectCommonHelper reference cannot change the image.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        extern string IAQWAObjectCommonHelper.Image {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        extern string IAQWAObjectCommonHelper.SelectedImage {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        extern int IAQWAObjectCommonHelper.ChildrenCount {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            get;
        }
        
        /// <summary>
        /// The helper's Visibility pairs a BSTR getter with an In-only setter, matching the public
        /// property's marshaling exactly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        extern string IAQWAObjectCommonHelper.Visibility {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// The helper's ButtonPress keeps the same IDispatch marshaling for pDisp as the public
        /// one, so a caller through the interface passes the same kind of pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAQWAObjectCommonHelper.ButtonPress([System.Runtime.InteropServices.InAttribute()] int dispid, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);
        
        /// <summary>
        /// UpdateType and ShowIfBetaOnly keep both accessors on the helper path, mirroring the
        /// public members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// The remaining helper members are read-only and mirror their public counterparts one for
        /// one, DispId by DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            get;
        }
        
        /// <summary>
        /// Unlike every other member, ParentID carries no DispId attribute, and it has no
        /// counterpart in the IAQWAObjectCommonHelper block. It is read-only and returns an
        /// unsigned 32-bit value.
        /// </summary>
        public virtual extern uint ParentID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
