#pragma warning disable IDE1006, IDE0001, IDE0002, IDE0003

using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.AGObjects
{
    using Melmedex.Common.Interop.agmTypes;

    /// <summary>
    /// ComImport with this GUID binds the interface to the native one by its IID, so the GUID must
    /// match exactly; otherwise casting a COM object to this interface throws InvalidCastException.
    /// Because the interface is dual, early-bound calls use vtable slots laid out in declaration
    /// order after the IDispatch methods, while late-bound calls use the DispId values. Reordering,
    /// inserting or removing members, or changing which accessors a property has, shifts every
    /// later slot and breaks calls into the native object.
    /// </summary>
    [ComImport()]
    [GuidAttribute("5E8A607C-C646-4047-AF92-AFEEE958F1C9")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsPlane
    {
        /// <summary>
        /// Read-write string exchanged as a BSTR: the marshaler turns the getter's BSTR into a
        /// managed string and releases it, and it copies the setter's value into a temporary BSTR
        /// for the call. The get accessor comes before set, matching the native get-then-put slot
        /// order.
        /// </summary>
        [DispIdAttribute(1)]
        string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only count. With no setter there is no put slot, so adding one would move every
        /// later vtable entry. Child takes an int index; which index base it expects is decided
        /// natively.
        /// </summary>
        [DispIdAttribute(2)]
        int NumChildren
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(2)]
            get;
        }

        /// <summary>
        /// Enum-valued properties cross the boundary as the enum's underlying integer, so the
        /// native side can still return a value that ansPObjType does not define. Code that
        /// switches on it needs a default branch.
        /// </summary>
        [DispIdAttribute(3)]
        agmTypes.ansPObjType PlaneType
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(3)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(3)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Same integer marshaling as PlaneType, using the ansPlaneSubtype values.
        /// </summary>
        [DispIdAttribute(4)]
        agmTypes.ansPlaneSubtype PlaneSubtype
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(4)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(4)]
            [param: In()]
            set;
        }

        /// <summary>
        /// This and the other base-reference strings that follow are getter-only text. The
        /// interface has no setter for them, so they cannot be assigned through these properties.
        /// </summary>
        [DispIdAttribute(5)]
        string SourceName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(5)]
            get;
        }

        /// <summary>
        /// Returns text only; the plane object itself is fetched with GetBasePlane, which hands it
        /// back through an out parameter instead of a return value.
        /// </summary>
        [DispIdAttribute(6)]
        string BasePlane
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(6)]
            get;
        }

        /// <summary>
        /// Text form only; GetBaseFace returns the face interface together with a hit-location
        /// double.
        /// </summary>
        [DispIdAttribute(7)]
        string BaseFace
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(7)]
            get;
        }

        [DispIdAttribute(8)]
        string BasePoint
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(8)]
            get;
        }

        /// <summary>
        /// melvirenYN flags are enums, not bool, and they marshal as their integer value. Compare
        /// them against the enum members rather than treating nonzero as true.
        /// </summary>
        [DispIdAttribute(9)]
        agmTypes.melvirenYN ArcEdges
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(9)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(9)]
            [param: In()]
            set;
        }

        [DispIdAttribute(10)]
        string BaseLine
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(10)]
            get;
        }

        /// <summary>
        /// Returned as text rather than as one of the melvirenYN flags used by ArcEdges and similar
        /// properties, so it cannot be compared with those enum values.
        /// </summary>
        [DispIdAttribute(11)]
        string NormalDefined
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(11)]
            get;
        }

        [DispIdAttribute(12)]
        string RotAxis
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(12)]
            get;
        }

        /// <summary>
        /// Plain double property. Doubles are blittable, so get and set pass the 8-byte value
        /// directly, and this interface does no unit conversion or range check.
        /// </summary>
        [DispIdAttribute(13)]
        double Angle
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(13)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(13)]
            [param: In()]
            set;
        }

        /// <summary>
        /// point_x, point_y and point_z are three separate properties at DispIds 14 to 16, so
        /// setting a whole point this way takes three round trips to the native object.
        /// putPointCoords takes a three-element array in a single call.
        /// </summary>
        [DispIdAttribute(14)]
        double point_x
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(14)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(14)]
            [param: In()]
            set;
        }

        [DispIdAttribute(15)]
        double point_y
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(15)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(15)]
            [param: In()]
            set;
        }

        [DispIdAttribute(16)]
        double point_z
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(16)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(16)]
            [param: In()]
            set;
        }

        /// <summary>
        /// normal_x to normal_z follow the point trio at DispIds 17 to 19. This interface neither
        /// normalizes nor validates the vector built from them.
        /// </summary>
        [DispIdAttribute(17)]
        double normal_x
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(17)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(17)]
            [param: In()]
            set;
        }

        [DispIdAttribute(18)]
        double normal_y
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(18)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(18)]
            [param: In()]
            set;
        }

        [DispIdAttribute(19)]
        double normal_z
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(19)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(19)]
            [param: In()]
            set;
        }

        /// <summary>
        /// IPOrigin and the IP axis strings at DispIds 20 to 23 are getter-only text. Separately,
        /// GetCoordSysOrigin and the GetCoordSys axis methods return doubles, one index per call.
        /// </summary>
        [DispIdAttribute(20)]
        string IPOrigin
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(20)]
            get;
        }

        [DispIdAttribute(21)]
        string IPXaxis
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(21)]
            get;
        }

        [DispIdAttribute(22)]
        string IPYaxis
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(22)]
            get;
        }

        [DispIdAttribute(23)]
        string IPZaxis
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(23)]
            get;
        }

        /// <summary>
        /// DispIds jump from 23 to 29 here. The numbers are fixed by the native object and must not
        /// be renumbered to close the gap, because late-bound callers invoke by these IDs. Unlike
        /// NumChildren, this count is writable.
        /// </summary>
        [DispIdAttribute(29)]
        int numPoints
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(29)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(29)]
            [param: In()]
            set;
        }

        [DispIdAttribute(30)]
        string XaxisLine
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(30)]
            get;
        }

        [DispIdAttribute(31)]
        double PlaneOffset
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(31)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(31)]
            [param: In()]
            set;
        }

        [DispIdAttribute(32)]
        agmTypes.melvirenYN OffsetBeforeRotate
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(32)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(32)]
            [param: In()]
            set;
        }

        /// <summary>
        /// GetSketchInstance takes an int index, and nothing in this interface checks that index
        /// against this count. Any bounds checking is left to the native object.
        /// </summary>
        [DispIdAttribute(33)]
        int NumSKInstances
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(33)]
            get;
        }

        /// <summary>
        /// DispId 34 is skipped before this property. State is read-only, so the feature state
        /// cannot be assigned through this interface.
        /// </summary>
        [DispIdAttribute(35)]
        agmTypes.ansFeatureState State
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(35)]
            get;
        }

        /// <summary>
        /// BaseObjects returns text, while BaseObjectsType reports an ansTopoType enum; both are
        /// read-only.
        /// </summary>
        [DispIdAttribute(36)]
        string BaseObjects
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(36)]
            get;
        }

        [DispIdAttribute(37)]
        agmTypes.ansTopoType BaseObjectsType
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(37)]
            get;
        }

        /// <summary>
        /// Nine transform slots follow, each a triple of type, axis and value at consecutive
        /// DispIds starting at 101. Slot n uses 101+3(n-1) for the type, the next ID for the axis
        /// and the one after that for the value. For slot 4 that gives 110, 111 and 112; for slot 9
        /// it gives 125, 126 and 127. Keep this pattern when editing any slot, since an off-by-one
        /// ID sends a late-bound call to a neighbouring property.
        /// </summary>
        [DispIdAttribute(101)]
        agmTypes.melvirenXFormType TransformType1
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(101)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(101)]
            [param: In()]
            set;
        }

        /// <summary>
        /// The axis member of every slot is a getter-only string. AddTransform is the method that
        /// takes a transform type together with a value and an edge as VARIANTs.
        /// </summary>
        [DispIdAttribute(102)]
        string TransformAxis1
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(102)]
            get;
        }

        /// <summary>
        /// Writable double. Slots 1 and 2 also have PutTransformValue1IUO and PutTransformValue2IUO
        /// methods, which are separate entry points from this setter; no other slot has such a
        /// method.
        /// </summary>
        [DispIdAttribute(103)]
        double TransformValue1
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(103)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(103)]
            [param: In()]
            set;
        }

        [DispIdAttribute(104)]
        agmTypes.melvirenXFormType TransformType2
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(104)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(104)]
            [param: In()]
            set;
        }

        [DispIdAttribute(105)]
        string TransformAxis2
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(105)]
            get;
        }

        [DispIdAttribute(106)]
        double TransformValue2
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(106)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(106)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Slot 3 of the triple layout: type 107, axis 108, value 109.
        /// </summary>
        [DispIdAttribute(107)]
        agmTypes.melvirenXFormType TransformType3
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(107)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(107)]
            [param: In()]
            set;
        }

        [DispIdAttribute(108)]
        string TransformAxis3
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(108)]
            get;
        }

        [DispIdAttribute(109)]
        double TransformValue3
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(109)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(109)]
            [param: In()]
            set;
        }

        [DispIdAttribute(110)]
        agmTypes.melvirenXFormType TransformType4
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(110)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(110)]
            [param: In()]
            set;
        }

        [DispIdAttribute(111)]
        string TransformAxis4
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(111)]
            get;
        }

        [DispIdAttribute(112)]
        double TransformValue4
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(112)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(112)]
            [param: In()]
            set;
        }

        [DispIdAttribute(113)]
        agmTypes.melvirenXFormType TransformType5
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(113)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(113)]
            [param: In()]
            set;
        }

        [DispIdAttribute(114)]
        string TransformAxis5
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(114)]
            get;
        }

        [DispIdAttribute(115)]
        double TransformValue5
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(115)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(115)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Slot 6 of the triple layout: type 116, axis 117, value 118.
        /// </summary>
        [DispIdAttribute(116)]
        agmTypes.melvirenXFormType TransformType6
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(116)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(116)]
            [param: In()]
            set;
        }

        [DispIdAttribute(117)]
        string TransformAxis6
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(117)]
            get;
        }

        [DispIdAttribute(118)]
        double TransformValue6
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(118)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(118)]
            [param: In()]
            set;
        }

        [DispIdAttribute(119)]
        agmTypes.melvirenXFormType TransformType7
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(119)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(119)]
            [param: In()]
            set;
        }

        [DispIdAttribute(120)]
        string TransformAxis7
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(120)]
            get;
        }

        [DispIdAttribute(121)]
        double TransformValue7
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(121)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(121)]
            [param: In()]
            set;
        }

        [DispIdAttribute(122)]
        agmTypes.melvirenXFormType TransformType8
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(122)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(122)]
            [param: In()]
            set;
        }

        [DispIdAttribute(123)]
        string TransformAxis8
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(123)]
            get;
        }

        [DispIdAttribute(124)]
        double TransformValue8
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(124)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(124)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Slot 9, the last transform slot: type 125, axis 126, value 127.
        /// </summary>
        [DispIdAttribute(125)]
        agmTypes.melvirenXFormType TransformType9
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(125)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(125)]
            [param: In()]
            set;
        }

        [DispIdAttribute(126)]
        string TransformAxis9
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(126)]
            get;
        }

        [DispIdAttribute(127)]
        double TransformValue9
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(127)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(127)]
            [param: In()]
            set;
        }

        /// <summary>
        /// A method at DispId 128 placed among the properties, right after the last transform slot.
        /// Its vtable position comes from where it is declared, so moving it down beside the other
        /// methods would shift every later slot. The int is passed by value, and its meaning is
        /// defined natively.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(128)]
        void ProcessSelection([In()] int selProp);

        /// <summary>
        /// DispIds jump from 128 to 250 here; as with the other gaps, keep the numbers exactly as
        /// declared.
        /// </summary>
        [DispIdAttribute(250)]
        agmTypes.melvirenYN AdditionalTransform
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(250)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(250)]
            [param: In()]
            set;
        }

        /// <summary>
        /// ReverseNormal, ReverseXAxis and ReverseAxes are independent melvirenYN flags at DispIds
        /// 253 to 255. Setting one does nothing to the others at this layer.
        /// </summary>
        [DispIdAttribute(253)]
        agmTypes.melvirenYN ReverseNormal
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(253)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(253)]
            [param: In()]
            set;
        }

        [DispIdAttribute(254)]
        agmTypes.melvirenYN ReverseXAxis
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(254)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(254)]
            [param: In()]
            set;
        }

        [DispIdAttribute(255)]
        agmTypes.melvirenYN ReverseAxes
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(255)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(255)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Separate from Angle at DispId 13; both are plain doubles, and this interface does not
        /// tie one to the other.
        /// </summary>
        [DispIdAttribute(256)]
        double AxisRotationAngle
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(256)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(256)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Multiplicity is a melvirenYN flag and NumCopies is an int. The interface lets each be
        /// set independently, so any rule linking them lives in the native object.
        /// </summary>
        [DispIdAttribute(257)]
        agmTypes.melvirenYN Multiplicity
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(257)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(257)]
            [param: In()]
            set;
        }

        [DispIdAttribute(258)]
        int NumCopies
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(258)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(258)]
            [param: In()]
            set;
        }

        [DispIdAttribute(259)]
        agmTypes.melvirenYN RelativeOffset
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(259)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(259)]
            [param: In()]
            set;
        }

        [DispIdAttribute(260)]
        agmTypes.melvirenYN ExportCS
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(260)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(260)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Returns the child as IDispatch wrapped in a plain object. Callers must cast it to the
        /// interface they expect, which runs QueryInterface and throws InvalidCastException if it
        /// is not supported, or call it late-bound.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(301)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Child([In()] int i);

        /// <summary>
        /// Returns a runtime-callable wrapper around the native sketch. The wrapper keeps a native
        /// reference alive until it is collected or released with Marshal.ReleaseComObject.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(302)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsSketch NewSketch();

        /// <summary>
        /// Takes the sketch as an interface pointer, and GetActiveSketch reads it back. The
        /// marshaler does not check where the sketch came from; whether it is accepted is decided
        /// natively.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(303)]
        void SetActiveSketch([In()] [MarshalAs(UnmanagedType.Interface)] IAnsSketch piSketch);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(304)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsSketch GetActiveSketch();

        /// <summary>
        /// HorizontalDim, VerticalDim, DistanceDim and AngleDim share one shape: two edges, each
        /// followed by an x/y pair, then an x/y pair for the dimension location. All arguments go
        /// in by value, so the caller keeps its own edge wrappers, and each call returns a new
        /// IAnsDimension wrapper.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(305)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsDimension HorizontalDim([In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge edge1, [In()] double xpos1, [In()] double ypos1, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge edge2, [In()] double xpos2, [In()] double ypos2, [In()] double xdimloc, [In()] double ydimloc);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(306)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsDimension VerticalDim([In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge edge1, [In()] double xpos1, [In()] double ypos1, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge edge2, [In()] double xpos2, [In()] double ypos2, [In()] double xdimloc, [In()] double ydimloc);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(307)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsDimension DistanceDim([In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge edge1, [In()] double xpos1, [In()] double ypos1, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge edge2, [In()] double xpos2, [In()] double ypos2, [In()] double xdimloc, [In()] double ydimloc);

        /// <summary>
        /// RadiusDim and DiameterDim take one edge, a location x/y pair and an int selector. The
        /// int is passed through unchecked, and its accepted values are defined natively.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(308)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsDimension RadiusDim([In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge edge1, [In()] double xLoc, [In()] double yLoc, [In()] int radType);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(309)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsDimension DiameterDim([In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge edge1, [In()] double xLoc, [In()] double yLoc, [In()] int diaType);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(310)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsDimension AngleDim([In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge line1, [In()] double xpos1, [In()] double ypos1, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge line2, [In()] double xpos2, [In()] double ypos2, [In()] double xdimloc, [In()] double ydimloc);

        /// <summary>
        /// Each constraint builder returns an IAnsConstraint wrapper and takes its edges as
        /// interface pointers. PerpendicularCon, TangentCon and CoincidentCon also take an x/y pair
        /// of doubles after each edge.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(311)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsConstraint ParallelCon([In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge line1, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge line2);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(312)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsConstraint PerpendicularCon([In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge edge1, [In()] double hp1x, [In()] double hp1y, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge edge2, [In()] double hp2x, [In()] double hp2y);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(313)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsConstraint HorizontalCon([In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge edge1);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(314)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsConstraint VerticalCon([In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge edge1);

        /// <summary>
        /// Takes four edges whose positions are part of the native signature, so the parameters
        /// cannot be reordered here without changing which edge the native side sees in each place.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(315)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsConstraint EqualDistanceCon([In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge edge1, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge edge2, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge edge3, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge edge4);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(316)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsConstraint EqualLengthCon([In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge circle1, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge circle2);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(317)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsConstraint EqualRadiusCon([In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge line1, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge line2);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(318)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsConstraint MidpointCon([In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge line1, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge point2);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(319)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsConstraint ConcentricCon([In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge edge1, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge edge2);

        /// <summary>
        /// Takes two edges, a third edge named line and an int endSwitch; FixedCon also takes an
        /// endSwitch. Neither declaration restricts the values that int can hold.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(320)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsConstraint SymmetryCon([In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge edge1, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge edge2, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge line, [In()] int endSwitch);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(321)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsConstraint FixedCon([In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge edge1, [In()] int endSwitch);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(322)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsConstraint TangentCon([In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge edge1, [In()] double hp1x, [In()] double hp1y, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge edge2, [In()] double hp2x, [In()] double hp2y);

        /// <summary>
        /// CoincidentConLock at DispId 331 takes these same six arguments plus an int fixParam. COM
        /// dispatch names cannot be overloaded, so it is a separately named member with its own
        /// DispId.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(323)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsConstraint CoincidentCon([In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge edge1, [In()] double hp1x, [In()] double hp1y, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge edge2, [In()] double hp2x, [In()] double hp2y);

        /// <summary>
        /// Builds its result from two doubles and returns it typed as IAnsEdge, the same interface
        /// the dimension and constraint builders accept, so it can be passed straight into them.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(324)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsEdge Point([In()] double px, [In()] double py);

        /// <summary>
        /// GetOrigin, GetXAxis and GetYAxis also return IAnsEdge, so their results fit the edge
        /// parameters of the builders above.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(325)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsEdge GetOrigin();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(326)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsEdge GetXAxis();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(327)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsEdge GetYAxis();

        /// <summary>
        /// A method rather than a property, so it has a single vtable slot and is called with
        /// parentheses. The int result is not typed as any enum here.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(328)]
        int FeatureType();

        /// <summary>
        /// hitLoc is a ref double, so the native side gets a pointer to one caller-owned double and
        /// may write through it. Only that single value is marshaled, not an array.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(329)]
        void setBaseFace([In()] [MarshalAs(UnmanagedType.Interface)] IAnsFace face, [In()] ref double hitLoc);

        /// <summary>
        /// Takes no arguments and returns nothing. As with every member here, a failure HRESULT
        /// from the native call surfaces as a COMException.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(330)]
        void EvalDimCons();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(331)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsConstraint CoincidentConLock([In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge edge1, [In()] double hp1x, [In()] double hp1y, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge edge2, [In()] double hp2x, [In()] double hp2y, [In()] int fixParam);

        /// <summary>
        /// Like setBaseEdge, setDirectionDefined and setPointList, this takes its object as
        /// IDispatch rather than a typed interface, so the compiler cannot check what kind of
        /// object is passed.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(332)]
        void setBasePt([In()] [MarshalAs(UnmanagedType.IDispatch)] object point, [In()] agmTypes.ansSelectionInfo selInfo, [In()] int iArg);

        /// <summary>
        /// The is... queries return a raw int rather than bool, so the marshaler does no true/false
        /// conversion, and the values come back exactly as the native side produces them.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(333)]
        int isDeleteable();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(334)]
        int isSuppressible();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(335)]
        int isSuppressed();

        /// <summary>
        /// getChange and setChange exchange a plain int; nothing in this interface ties the value
        /// to an enum.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(336)]
        int getChange();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(337)]
        void setChange([In()] int change);

        /// <summary>
        /// Takes another IAnsPlane. The declaration does not stop the caller from passing this same
        /// object; how that case is handled is left to the native code.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(338)]
        void setBasePlane([In()] [MarshalAs(UnmanagedType.Interface)] IAnsPlane piPlane);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(339)]
        void setBaseEdge([In()] [MarshalAs(UnmanagedType.IDispatch)] object baseline, [In()] int iArg);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(340)]
        void previewPlane();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(341)]
        void clearBasePoints();

        /// <summary>
        /// Takes an edge plus an ansPObjType, the same enum as the PlaneType property, supplied
        /// with each call rather than read from that property.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(342)]
        void setPointCoord([In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge point, [In()] agmTypes.ansPObjType planeType);

        /// <summary>
        /// pt is marshaled as a C-style array with a declared size of three doubles. Pass at least
        /// three elements, because the native side receives a pointer and expects three values
        /// behind it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(343)]
        void putPointCoords([In()] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pt, [In()] agmTypes.ansPObjType planeType);

        /// <summary>
        /// IsGenerated reports an int and Generate is a separate void call. Nothing in this
        /// interface calls Generate implicitly, so callers check IsGenerated themselves when they
        /// need to know.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(344)]
        int IsGenerated();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(345)]
        void Generate();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(346)]
        int ModelState();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(347)]
        void HighlightBoundaryEdges();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(348)]
        int isVisible();

        /// <summary>
        /// isVisible and putVisibility are a pair of methods rather than one property, so each has
        /// its own vtable slot and DispId (348 and 349).
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(349)]
        void putVisibility([In()] int vis);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(350)]
        void SetCSReadOnly([In()] int flag);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(351)]
        int GetCrossSectionType();

        /// <summary>
        /// The parameter is named Type with a capital T and is a plain int, not an enum.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(352)]
        void SetCrossSectionType([In()] int Type);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(353)]
        int IsActive();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(354)]
        void setDirectionDefinedbyPts([In()] int iArg);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(355)]
        int isTransformList();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(356)]
        void clearDirectionPoints([In()] int iArg);

        /// <summary>
        /// PatternConBegin, PatternConAdd and PatternConEnd are three separate calls, and the
        /// interface enforces no order among them. Any rule that Add calls must fall between a
        /// Begin and an End is kept, if at all, by the native object. Begin is the one that returns
        /// the constraint wrapper.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(357)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsConstraint PatternConBegin([In()] int pType);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(358)]
        void PatternConAdd([In()] [MarshalAs(UnmanagedType.Interface)] IAnsEdge iEdge);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(359)]
        void PatternConEnd();

        /// <summary>
        /// Returns the plane through an out parameter. The marshaler wraps the received pointer in
        /// an IAnsPlane, and a null native pointer arrives as null.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(360)]
        void GetBasePlane([MarshalAs(UnmanagedType.Interface)] out IAnsPlane pVal);

        /// <summary>
        /// Two out values in one call, the face wrapper and the double hit location, mirroring the
        /// face and ref double that setBaseFace takes.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(361)]
        void GetBaseFace([MarshalAs(UnmanagedType.Interface)] out IAnsFace bFace, out double hitLoc);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(365)]
        void setDirectionDefined([In()] [MarshalAs(UnmanagedType.IDispatch)] object point, [In()] int iArg);

        /// <summary>
        /// propname is a by-ref BSTR marked [In], so it is marshaled one way only. The native side
        /// receives a pointer to a BSTR, and any change it makes is not copied back into the
        /// caller's string. isCheckable uses the same form.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(366)]
        int isApplyCancel([In()] [MarshalAs(UnmanagedType.BStr)] ref string propname);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(367)]
        void setPointList([In()] [MarshalAs(UnmanagedType.IDispatch)] object pDispArg1, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pDispArg2, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pDispArg3, [In()] int iArg);

        /// <summary>
        /// Builds a dimension from values alone, with no edge arguments. All seven parameters are
        /// passed by value in fixed positions, and the int type selectors are not tied to any enum
        /// here.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(370)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsDimension ValueDim([In()] double dval, [In()] int numType, [In()] int minType, [In()] double minVal, [In()] int maxType, [In()] double maxVal, [In()] int power);

        /// <summary>
        /// The parameter is called _lock because lock is a C# keyword; the underscore has no effect
        /// on marshaling. The call passes a pointer to one int for the native side to fill.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(371)]
        void GetPlaneLock(out int _lock);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(372)]
        void SetPlaneLock([In()] int _lock);

        /// <summary>
        /// SavePlaneSelection returns a flag through an out int, while RestorePlaneSelection takes
        /// only the prop value. This interface keeps no saved state of its own, so any pairing
        /// between the two lives in the native object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(373)]
        void SavePlaneSelection([In()] int prop, out int flag);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(374)]
        void RestorePlaneSelection([In()] int prop);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(375)]
        int isEditable();

        /// <summary>
        /// Takes no argument, unlike SetPlaneLock, which takes an int.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(376)]
        void SetPermPlaneLock();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(377)]
        int isCheckable([In()] [MarshalAs(UnmanagedType.BStr)] ref string propname);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(378)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsSketch GetSketchInstance([In()] int indx);

        /// <summary>
        /// _value and edge are objects marshaled as VARIANT. A boxed double, int or string becomes
        /// the matching VARIANT type, a COM object becomes an interface variant, and null becomes
        /// an empty VARIANT. type takes its value from melvirenXFormType.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(379)]
        void AddTransform([In()] agmTypes.melvirenXFormType type, [In()] [MarshalAs(UnmanagedType.Struct)] object _value, [In()] [MarshalAs(UnmanagedType.Struct)] object edge);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(380)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIcon();

        /// <summary>
        /// Returns IDispatch as a plain object, like Child, so callers must cast it or use it
        /// late-bound.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(381)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object ImportParent();

        /// <summary>
        /// The IUO point and normal accessors are void methods with an out or in double rather than
        /// properties, twelve slots at DispIds 382 to 393. Point X, Y and Z getters come first,
        /// then the three point setters, and the normal follows in the same order. They are
        /// distinct entry points from point_x, normal_x and their sibling properties.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(382)]
        void GetPointXIUO(out double pVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(383)]
        void GetPointYIUO(out double pVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(384)]
        void GetPointZIUO(out double pVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(385)]
        void PutPointXIUO([In()] double pVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(386)]
        void PutPointYIUO([In()] double pVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(387)]
        void PutPointZIUO([In()] double pVal);

        /// <summary>
        /// The normal group starts at 388, right after the six point IDs, with the same
        /// get-then-put order.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(388)]
        void GetNormalXIUO(out double pVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(389)]
        void GetNormalYIUO(out double pVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(390)]
        void GetNormalZIUO(out double pVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(391)]
        void PutNormalXIUO([In()] double pVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(392)]
        void PutNormalYIUO([In()] double pVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(393)]
        void PutNormalZIUO([In()] double pVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(394)]
        void PutTransformValue1IUO([In()] double newVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(395)]
        void PutTransformValue2IUO([In()] double newVal);

        /// <summary>
        /// Takes the property name as an [In] BSTR by value and returns a BSTR.
        /// GetDimensionReferenceType at 403 has the same shape.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(401)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDimensionReference([In()] [MarshalAs(UnmanagedType.BStr)] string propname);

        /// <summary>
        /// Eight string arguments followed by an int, all positional. _checked carries an
        /// underscore because checked is a C# keyword. Limits such as minVal and maxVal arrive as
        /// strings, so any parsing of them happens natively.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(402)]
        void SetParameter([In()] [MarshalAs(UnmanagedType.BStr)] string propName, [In()] [MarshalAs(UnmanagedType.BStr)] string dimName, [In()] [MarshalAs(UnmanagedType.BStr)] string typeName, [In()] [MarshalAs(UnmanagedType.BStr)] string minDef, [In()] [MarshalAs(UnmanagedType.BStr)] string minVal, [In()] [MarshalAs(UnmanagedType.BStr)] string maxDef, [In()] [MarshalAs(UnmanagedType.BStr)] string maxVal, [In()] [MarshalAs(UnmanagedType.BStr)] string paramName, [In()] int _checked);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(403)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDimensionReferenceType([In()] [MarshalAs(UnmanagedType.BStr)] string propname);

        /// <summary>
        /// Returns one double for the given index, so reading several components takes one call
        /// each, and the marshaler does no range check on the index. The methods at 501 to 504
        /// share this form.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(501)]
        double GetCoordSysOrigin([In()] int i);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(502)]
        double GetCoordSysXAxis([In()] int i);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(503)]
        double GetCoordSysYAxis([In()] int i);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(504)]
        double GetCoordSysZAxis([In()] int i);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(505)]
        int probGeomPresent();

        /// <summary>
        /// The EdgeTracking members at DispIds 601 to 607 exchange counts, raw pointers and
        /// fixed-size arrays instead of marshaled collections.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(601)]
        void EdgeTrackingClearList([In()] int type);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(602)]
        void EdgeTrackingClearStatus();

        /// <summary>
        /// edges is a raw IntPtr passed as a pointer-sized value with no marshaling. The caller
        /// must allocate the buffer, keep it valid for the whole call and free it afterwards, and
        /// numEdges must match what the buffer holds; nothing here checks that.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(603)]
        void EdgeTrackingEdgeAdd([In()] int numEdges, [In()] System.IntPtr edges);

        /// <summary>
        /// Same count-and-pointer rules as EdgeTrackingEdgeAdd, with the caller owning the buffer.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(604)]
        void EdgeTrackingEdgeRem([In()] int numEdges, [In()] System.IntPtr edges);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(605)]
        void EdgeTrackingOnOff([In()] int val);

        /// <summary>
        /// counts is [Out] with a declared size of six ints, so pass an int[] of at least six
        /// elements. For a blittable int array the marshaler pins it, and the native side writes
        /// into it directly.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(606)]
        void EdgeTrackingCounts([Out()] [MarshalAs(UnmanagedType.LPArray, SizeConst = 6)] int[] counts);

        /// <summary>
        /// Hidden from IntelliSense by EditorBrowsable. numEdges is in/out, so the caller's value
        /// goes in and the native value comes back. edges is a caller-owned raw buffer whose size
        /// the caller must work out, and the [Out] marker copies nothing back through a by-value
        /// IntPtr.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(607)]
        void EdgeTrackingGetEdges([In()] int type, [In()] [Out()] ref int numEdges, [Out()] System.IntPtr edges);

        /// <summary>
        /// Also hidden from IntelliSense. c is a bare pointer to a caller-allocated buffer for the
        /// native side to write into, and neither its size nor its element type is described by
        /// this declaration.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(608)]
        void GetCoordSysOriginIUO([Out()] System.IntPtr c);
    }
}
