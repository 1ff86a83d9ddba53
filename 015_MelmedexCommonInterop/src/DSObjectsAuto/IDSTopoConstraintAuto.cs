/*
 * Declares a COM dual interface through which managed code drives a native constraint object.
 * Callers can read its identity and tree position, edit its tags, and set enum, integer,
 * floating-point and VARIANT-valued limits. They can also assign a geometry selection, request
 * node or element IDs, and look up unit or name strings keyed by dispatch ID. No member has a
 * managed body: the runtime routes each call to the COM object, through its vtable when bound
 * early or through IDispatch::Invoke with the DispId when bound late. Vtable slots follow
 * declaration order, so members and accessors must stay in the order the native interface defines.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;

    // Interface: IDSTopoConstraintAuto 
    // Guid: c112a0eb-8b3f-4dd8-8dd8-ee4d9daf98a9
    [ComImport, 
    Guid("c112a0eb-8b3f-4dd8-8dd8-ee4d9daf98a9"), 
    InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSTopoConstraintAuto
    {
        // string Name (as BSTR)
        [DispId(1)]
        string Name { 
            // Getter and setter share DispId 1 because IDispatch addresses a property by one ID
            // and tells a read from a write by the invoke flag. The returned BSTR is copied into a
            // managed string, and the marshaler frees the native copy.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)] 
            [return: MarshalAs(UnmanagedType.BStr)] get; 
            // The marshaler allocates a BSTR for the call and frees it afterwards. [In] means
            // changes made on the native side do not flow back, and a null string arrives as a
            // null BSTR.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)] 
            [param: In] 
            [param: MarshalAs(UnmanagedType.BStr)] set; 
        }

        // int ID / ReadOnly
        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)] get; }

        // int Class / ReadOnly
        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3)] get; }

        // object Parent (as IDispatch) / ReadOnly
        [DispId(4)]
        object Parent { 
            // The parent comes back as an IDispatch pointer wrapped in a runtime callable wrapper
            // typed only as object, so callers must cast to a known interface or call late-bound.
            // A null pointer yields null.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4)] 
            [return: MarshalAs(UnmanagedType.IDispatch)] get; 
        }

        // object Children (as IDispatch) / ReadOnly
        [DispId(5)]
        object Children { 
            // As with Parent, the children container arrives as a bare IDispatch whose concrete
            // interface is not stated in this declaration, so test before casting.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(5)] 
            [return: MarshalAs(UnmanagedType.IDispatch)] get; 
        }

        // eObjectState State / ReadOnly
        [DispId(7)]
        eObjectState State { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(7)] get; }

        // string get_Tag (as BSTR) ()
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(10006)]
        [return:MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);

        // void set_Tag (uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal)
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(10006)]
        void set_Tag([In] uint index, [In,MarshalAs(UnmanagedType.BStr)] string  newVal);

        // void AddTag ([In, MarshalAs(UnmanagedType.BStr)] string)
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(10003)]
        void AddTag([In,MarshalAs(UnmanagedType.BStr)] string  newVal);

        // void RemoveTag ([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove)
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(10004)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string  tagToRemove);

        // bool get_IsTagInUse ([In, MarshalAs(UnmanagedType.BStr)] string )
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(10005)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string  tagToCheck);

        // uint TagCount (uint)
        [DispId(10002)]
        uint TagCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(10002)] get; }

        // DSTopoConstraintType TopoConstraintType
        [DispId(11)]
        DSTopoConstraintType TopoConstraintType { 
            // Enum members cross as the enum's underlying integer. The marshaler does not check
            // that a returned value is a defined member, so a switch on it needs a default branch.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(11)] 
            get; 
            // A plain property put. Any effect that changing the type has on other properties
            // happens inside the native object, and this declaration enforces none.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(11)] 
            set; 
        }
        // DSResponseConstraintType ResponseConstraintType
        [DispId(13)]
        DSResponseConstraintType ResponseConstraintType { 
            // Getter and setter here occupy two consecutive vtable slots in this order; swapping
            // them would misroute early-bound calls.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(13)] 
            get;
            // An enum value cast from an arbitrary integer is sent unchanged.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(13)] 
            set; 
        }
        // int ResponseConstraintPercentage
        [DispId(14)]
        int ResponseConstraintPercentage { 
            // A plain 32-bit int; no range such as 0 to 100 is enforced on the managed side, so
            // bound checking belongs to the native object.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(14)] 
            get;
            // Passed by value as a 4-byte integer; negative numbers are not rejected here.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(14)] 
            set; 
        }
        // bool Suppressed
        [DispId(12)]
        bool Suppressed { 
            // Suppressed carries DispId 12 though declared after 13 and 14, because late binding
            // uses the ID while early binding uses slot position. A C# bool on a COM interface
            // marshals as VARIANT_BOOL by default, so any nonzero native value reads as true.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(12)] 
            get;
            // Writing true sends VARIANT_TRUE (-1) and false sends 0, under the same default bool
            // marshaling.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(12)] 
            set; 
        }
        // int get_UnitTypeByDispid ([In] int param0)
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(15)]
        int get_UnitTypeByDispid([In] int dispid);

        // string get_UnitStringByDispid (as BSTR) ([In] int param0)
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(16)]
        [return:MarshalAs(UnmanagedType.BStr)]
        string get_UnitStringByDispid([In] int dispid);

        // string get_ParamNameByDispid (as BSTR) ([In] int param0)
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(17)]
        [return:MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);

        // DSManufacturingConstraintSubtype ManuConstraintSubtype
        [DispId(18)]
        DSManufacturingConstraintSubtype ManuConstraintSubtype { 
            // Its slot comes right after the three lookup methods declared above, so inserting a
            // member before it shifts every later slot.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(18)] 
            get;
            // Written as the subtype's integer value.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(18)] 
            set; 
        }
        // DSManuMemberSizeControlledType MemberSizeMinimumControlledType
        [DispId(19)]
        DSManuMemberSizeControlledType MemberSizeMinimumControlledType { 
            // The minimum-side control mode is a separate property from the numeric
            // MemberMinSizeConstraint, and the managed side links the two in no way.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(19)] 
            get;
            // Written as an integer enum value.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(19)] 
            set;
        }
        // DSManuMemberSizeControlledType MemberSizeMaximumControlledType
        [DispId(20)]
        DSManuMemberSizeControlledType MemberSizeMaximumControlledType { 
            // The maximum-side counterpart of the property above, with its own DispId 20 and its
            // own slots.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(20)] 
            get;
            // Written independently of MemberSizeMinimumControlledType.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(20)] 
            set; 
        }
        // double MemberMinSizeConstraint
        [DispId(21)]
        double MemberMinSizeConstraint { 
            // Doubles cross as 8-byte IEEE values, so NaN and infinities pass through unfiltered.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(21)] 
            get; 
            // get_UnitTypeByDispid and get_UnitStringByDispid take a DispId, such as this
            // property's 21, to look up unit information for it.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(21)] 
            set; 
        }
        // double MemberMaxSizeConstraint
        [DispId(22)]
        double MemberMaxSizeConstraint { 
            // Independent of MemberMinSizeConstraint; nothing here keeps the maximum at or above
            // the minimum.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(22)] 
            get; 
            // Sent by value with no managed-side check.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(22)] 
            set; 
        }
        // object VonMisesMaximumStress
        [DispId(23)]
        object VonMisesMaximumStress { 
            // MarshalAs Struct makes the value come back as a VARIANT converted to the matching
            // managed type, for example VT_R8 to double or VT_BSTR to string, so test the runtime
            // type before casting.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(23)]  
            [return: MarshalAs(UnmanagedType.Struct)]  get;
            // The setter has no MarshalAs, but an object parameter on a COM interface also
            // defaults to VARIANT, so a double, a string or null becomes VT_R8, VT_BSTR or
            // VT_EMPTY.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(23)] 
            set; 
        }
        // double MaximumFrequency
        [DispId(24)]
        double MaximumFrequency { 
            // An 8-byte double read by value.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(24)] 
            get;
            // Independent of MinimumFrequency; no ordering between the two is enforced here.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(24)] 
            set; 
        }
        // double MinimumFrequency
        [DispId(25)]
        double MinimumFrequency { 
            // Read through DispId 25 when called late-bound.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(25)] 
            get;
            // Setting a minimum above MaximumFrequency is not blocked on the managed side.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(25)] 
            set; 
        }
        // uint NumberFrequency
        [DispId(26)]
        uint NumberFrequency { 
            // uint maps to a 32-bit unsigned COM value, so a negative count cannot be represented.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(26)] 
            get;
            // The uint type rules out negatives at compile time; zero is passed through unchanged.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(26)] 
            set; 
        }
        // void RenameTopoConstraintBasedOnType ()
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(27)]
        void RenameTopoConstraintBasedOnType();

        // object AddComment (as IDispatch) ()
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(28)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();

        // object AddFigure (as IDispatch) ()
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(29)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();

        // object AddImage (as IDispatch) ()
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(30)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();

        // object get_LoadVariation (as IDispatch) ([In] int param0)
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(31)]
        [return:MarshalAs(UnmanagedType.IDispatch)]
        object get_LoadVariation([In] int iAnsBCLVType); 

        // int get_DataViewType ([In] int param0)
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int get_DataViewType([In] int iAnsBCLVType);

        // int CoordinateSystem
        [DispId(32)]
        int CoordinateSystem { 
            // The coordinate system is referred to by a plain int, not an object reference, so no
            // wrapper or lifetime is involved.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(32)] 
            get;
            // Any int is accepted here; whether it names an existing coordinate system is up to
            // the native object.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(32)] 
            set;
        }
        // eAnsCSysData AxisSelection
        [DispId(33)]
        eAnsCSysData AxisSelection { 
            // Typed with eAnsCSysData, which HangAngleAxisSelection shares.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(33)] 
            get;
            // Written as that enum's integer value.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(33)] 
            set;
        }
        // DSPullOutDirectionType PullOutDircType
        [DispId(34)]
        DSPullOutDirectionType PullOutDircType { 
            // An enum getter with DispId 34.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(34)] 
            get;
            // An enum setter with DispId 34; a cast from an arbitrary int is passed unchecked.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(34)] 
            set; 
        }
        // double GetPullOutDircVector ()
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(35)]
        double GetPullOutDircVector();

        // void GetMomentOfInertiaInfo ([Out] out double pOrigin, [Out] out double p_axis_1, [Out] out double p_axis_2)
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(65)]
        void GetMomentOfInertiaInfo(out double pOrigin, out double p_axis_1, out double p_axis_2);

        // int LocalDisplacementCoordinateSystem
        [DispId(36)]
        int LocalDisplacementCoordinateSystem { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(36)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(36)] set; }

        // object MaximumXDisplacement
        [DispId(37)]
        object MaximumXDisplacement { 
            // Declared after a method carrying DispId 65, which shows that DispIds and vtable
            // order are independent. Like the other object-typed limits, this reads as a VARIANT,
            // and X, Y and Z are three unrelated properties.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(37)] 
            [return: MarshalAs(UnmanagedType.Struct)] get;
            // Default object marshaling sends the value as a VARIANT.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(37)] 
            set;
        }
        // object MaximumYDisplacement
        [DispId(38)]
        object MaximumYDisplacement { 
            // The Y component has its own DispId 38 and slots; it shares no state with X in this
            // declaration.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(38)] 
            [return: MarshalAs(UnmanagedType.Struct)] get;
            // Sent as a VARIANT; null becomes VT_EMPTY.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(38)] 
            set;
        }
        // object MaximumZDisplacement
        [DispId(39)]
        object MaximumZDisplacement { 
            // The Z component is read as a VARIANT; check the runtime type before casting.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(39)] 
            [return: MarshalAs(UnmanagedType.Struct)] get;
            // Sent as a VARIANT like its X and Y siblings.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(39)] 
            set; 
        }
        // DSGeometryDefineByType GeometryDefineBy
        [DispId(40)]
        DSGeometryDefineByType GeometryDefineBy { 
            // An enum getter with DispId 40.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(40)] 
            get;
            // Written as an integer enum value.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(40)] 
            set; 
        }
        // object GeometrySelection
        [DispId(41)]
        object GeometrySelection { 
            // GeometrySelection is write-only, so managed code cannot read it back. The argument
            // must be marshalable as an IDispatch pointer, and null goes across as a null pointer.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(41)] 
            [param: In] 
            [param: MarshalAs(UnmanagedType.IDispatch)] set; 
        }
        // int GetDisplacementNodeId ()
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(42)]
        int GetDisplacementNodeId();

        // uint CyclicNumOfSectors
        [DispId(43)]
        uint CyclicNumOfSectors { 
            // The sector count is unsigned, so it cannot come back negative.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(43)] 
            get;
            // Zero is not rejected on the managed side.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(43)] 
            set; 
        }
        // int EnvironmentSelection
        [DispId(44)]
        int EnvironmentSelection { 
            // The environment is chosen by a plain int with DispId 44.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(44)] 
            get;
            // Any int value is forwarded unchanged.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(44)] 
            set; 
        }
        // DSAxisSelectionType ReactionForceAxisSelection
        [DispId(45)]
        DSAxisSelectionType ReactionForceAxisSelection { 
            // Uses DSAxisSelectionType, a different enum from the eAnsCSysData used by
            // AxisSelection, so values are not interchangeable without conversion.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(45)] 
            get;
            // Written as that enum's integer.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(45)] 
            set; 
        }
        // int GetSelectedElementId ()
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(46)]
        int GetSelectedElementId();

        // bool HasValidGeoSelection / ReadOnly
        [DispId(47)]
        bool HasValidGeoSelection { 
            // Read-only with default VARIANT_BOOL marshaling. Because GeometrySelection has no
            // getter, this is the only member here that reports on the selection, as a single
            // flag.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(47)] 
            get; 
        }
        // int ComponentSelection
        [DispId(48)]
        int ComponentSelection { 
            // The component is chosen by a plain int.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(48)] 
            get;
            // Forwarded unchanged.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(48)] 
            set; 
        }
        // int ResponseConstraintPercentageMinimum
        [DispId(49)]
        int ResponseConstraintPercentageMinimum { 
            // The minimum percentage is independent of ResponseConstraintPercentage and of the
            // maximum below.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(49)] 
            get;
            // No check against ResponseConstraintPercentageMaximum happens here.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(49)] 
            set;
        }
        // int ResponseConstraintPercentageMaximum
        [DispId(50)]
        int ResponseConstraintPercentageMaximum { 
            // A separate DispId 50 from the minimum at 49.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(50)] 
            get;
            // Setting a maximum below the minimum is not blocked on the managed side.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(50)] 
            set;
        }
        // DSResponseConstraintDefineBy DefineBy
        [DispId(51)]
        DSResponseConstraintDefineBy DefineBy { 
            // An enum getter with DispId 51.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(51)] 
            get;
            // Written as an integer enum value.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(51)] 
            set; 
        }
        // uint OptimizationRegionSelection
        [DispId(52)]
        uint OptimizationRegionSelection { 
            // The region selection is an unsigned 32-bit value, unlike the int used for
            // ComponentSelection.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(52)] 
            get;
            // The uint rules out negative values at compile time.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(52)] 
            set; 
        }
        // double OverhangAngle
        [DispId(53)]
        double OverhangAngle { 
            // A double angle whose unit can be looked up with get_UnitStringByDispid(53).
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(53)] 
            get;
            // Sent by value; no range is checked here.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(53)] 
            set; 
        }
        // eAnsCSysData HangAngleAxisSelection
        [DispId(54)]
        eAnsCSysData HangAngleAxisSelection { 
            // Same enum type as AxisSelection but a separate DispId 54, so the two are stored and
            // set independently.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(54)] 
            get;
            // Written as an integer enum value.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(54)] 
            set; 
        }
        // object AbsMaxTemperature
        [DispId(55)]
        object AbsMaxTemperature { 
            // Returned as a VARIANT, so the managed type depends on the variant type the native
            // object supplies.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(55)] 
            [return: MarshalAs(UnmanagedType.Struct)] get;
            // Sent as a VARIANT through default object marshaling.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(55)] 
            set; 
        }
        // object ComplianceLimit
        [DispId(56)]
        object ComplianceLimit { 
            // Like AbsMaxTemperature, returned as a VARIANT converted to a managed value.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(56)] 
            [return: MarshalAs(UnmanagedType.Struct)] get;
            // A double, a string or null becomes VT_R8, VT_BSTR or VT_EMPTY.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(56)] 
            set; 
        }
        // IAnsIntColl GetConstraintNodeIds ()
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(57)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsIntColl GetConstraintNodeIds();

        // DSTopoOptReactionForceCriteria ReactionForceCriteria
        [DispId(58)]
        DSTopoOptReactionForceCriteria ReactionForceCriteria { 
            // An enum getter with DispId 58.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(58)] 
            get;
            // Written as the enum's integer.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(58)] 
            set; 
        }
        // double ResponseConstraintMaximumAbsoluteValue
        [DispId(59)]
        double ResponseConstraintMaximumAbsoluteValue { 
            // A plain double, unlike the VARIANT-typed limits above.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(59)] 
            get;
            // Independent of the minimum absolute value below.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(59)] 
            set; 
        }
        // double ResponseConstraintMinimumAbsoluteValue
        [DispId(60)]
        double ResponseConstraintMinimumAbsoluteValue {
            // A separate DispId 60.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(60)] 
            get; 
            // Nothing here keeps this at or below ResponseConstraintMaximumAbsoluteValue.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(60)] 
            set; 
        }
        // int CriterionSelection
        [DispId(61)]
        int CriterionSelection {
            // The criterion is chosen by a plain int.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(61)] 
            get; 
            // Forwarded unchanged.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(61)] 
            set; 
        }
        // double CriterionLowerBound
        [DispId(62)]
        double CriterionLowerBound {
            // The lower bound is a double independent of CriterionUpperBound.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(62)] 
            get; 
            // No ordering against the upper bound is enforced on the managed side.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(62)] 
            set;
        }
        // double CriterionUpperBound
        [DispId(63)]
        double CriterionUpperBound { 
            // A separate DispId 63.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(63)] 
            get; 
            // Sent by value unchecked.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(63)] 
            set; 
        }
        // double CriterionInitialValue / ReadOnly
        [DispId(64)]
        double CriterionInitialValue { 
            // Read-only: there is no setter, so the value can only be read.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(64)] 
            get; 
        }
        // DSTopoBoundType BoundType
        [DispId(66)]
        DSTopoBoundType BoundType { 
            // An enum getter with DispId 66, declared after DispId 64 because 65 sits earlier in
            // the slot order.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(66)] 
            get; 
            // Written as an integer enum value.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(66)] 
            set; 
        }
        // DSTopoModeTrackingOption ModeTrackingMethod
        [DispId(67)]
        DSTopoModeTrackingOption ModeTrackingMethod { 
            // An enum getter with DispId 67.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(67)] 
            get; 
            // Written as an integer enum value.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(67)] 
            set; 
        }
        // double Offset
        [DispId(68)]
        double Offset { 
            // A plain 8-byte double.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(68)] 
            get; 
            // Negative and zero values are forwarded unchanged.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(68)] 
            set; 
        }
        // DSTopoConstraintStressType ConstraintStressType
        [DispId(69)]
        DSTopoConstraintStressType ConstraintStressType { 
            // These are the last slots, so members added at the native end must be declared after
            // this property.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(69)] 
            get;
            // Written as an integer enum value.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(69)] 
            set; 
        }
    }
}
