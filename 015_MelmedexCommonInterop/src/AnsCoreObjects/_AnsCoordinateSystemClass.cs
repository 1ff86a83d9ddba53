/*
 * Wraps a native COM object that holds an origin, three direction vectors, first and last axis
 * settings and reference collections. Every member is an extern InternalCall with no managed body,
 * so each property get or set and each method call is forwarded by the runtime to the native
 * object. No state is kept on the managed side. Most values can be reached in two forms: as
 * interface-typed values such as IAnsXYZ and IAnsReferenceColl, or as plain doubles and double
 * arrays of fixed length.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With ComImport and this Guid, writing new _AnsCoordinateSystemClass() makes the runtime
    /// create the COM class with that CLSID and wrap it. If the class isn't registered,
    /// construction throws a COMException. ClassInterfaceType.None means no class interface is
    /// generated, so COM clients see only the two implemented interfaces.
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("254b2f6a-781f-4929-9288-316b3f866bdb")]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsCoordinateSystemClass : IAnsCoordinateSystem, IAnsCoordinateSystemIUO
    {
        /// <summary>
        /// Late-bound IDispatch callers use DispId numbers to find members, so each number must
        /// match the native type library. Id and Label have getters only; Name, declared below, can
        /// also be set.
        /// </summary>
        [DispId(1)]
        public virtual extern uint Id
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
        }

        [DispId(2)]
        public virtual extern string Label
        {
            // The native BSTR is converted to a managed string, and the marshaler frees the BSTR
            // after copying it.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(3)]
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(5)]
        public virtual extern bool Visible
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [param: In]
            set;
        }

        /// <summary>
        /// Enum-typed properties such as PersistType and Type cross the boundary as their
        /// underlying integer value, so the managed enum values must line up with the native ones.
        /// </summary>
        [DispId(6)]
        public virtual extern eAnsCSysPersistType PersistType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            [param: In]
            set;
        }

        [DispId(7)]
        public virtual extern eAnsCSysType Type
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            [param: In]
            set;
        }

        /// <summary>
        /// The native object hands back an interface pointer, which the runtime wraps. A null
        /// pointer comes back as null.
        /// </summary>
        [DispId(8)]
        public virtual extern IAnsDoubleColl CSysAsColl
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// The origin can be reached three ways: as an IAnsXYZ object here, as the separate
        /// OriginX/Y/ZLocation doubles, and as a three-element array through PutOrigin and
        /// GetOrigin. The native object decides how these relate to each other.
        /// </summary>
        [DispId(9)]
        public virtual extern IAnsXYZ Origin
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(10)]
        public virtual extern IAnsXYZ XDirection
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(11)]
        public virtual extern IAnsXYZ YDirection
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(12)]
        public virtual extern IAnsXYZ ZDirection
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Each origin coordinate can be read or written on its own, so setting only
        /// OriginXLocation leaves Y and Z to the native object.
        /// </summary>
        [DispId(14)]
        public virtual extern double OriginXLocation
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            [param: In]
            set;
        }

        [DispId(15)]
        public virtual extern double OriginYLocation
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
            [param: In]
            set;
        }

        [DispId(16)]
        public virtual extern double OriginZLocation
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
            [param: In]
            set;
        }

        /// <summary>
        /// The nine direction components have getters only. To change a direction, use the
        /// XDirection, YDirection or ZDirection setters, or PutXDirection, PutYDirection and
        /// PutZDirection.
        /// </summary>
        [DispId(18)]
        public virtual extern double XDirectionXValue
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
            get;
        }

        [DispId(19)]
        public virtual extern double XDirectionYValue
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
            get;
        }

        [DispId(20)]
        public virtual extern double XDirectionZValue
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
            get;
        }

        [DispId(21)]
        public virtual extern double YDirectionXValue
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
            get;
        }

        [DispId(22)]
        public virtual extern double YDirectionYValue
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
            get;
        }

        [DispId(23)]
        public virtual extern double YDirectionZValue
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
            get;
        }

        [DispId(24)]
        public virtual extern double ZDirectionXValue
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
            get;
        }

        [DispId(25)]
        public virtual extern double ZDirectionYValue
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
            get;
        }

        [DispId(26)]
        public virtual extern double ZDirectionZValue
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
            get;
        }

        /// <summary>
        /// The runtime wraps the returned interface pointer in its own runtime-callable wrapper,
        /// separate from this one.
        /// </summary>
        [DispId(36)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IAnsCoordinateSystem GetCopy();
        /// <summary>
        /// dataItem selects which item the vector and reference collection apply to. BreakReference
        /// takes the same selector, and BreakAllReferences takes none.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
        public virtual extern void SetDataSet([In] eAnsCSysData dataItem, [In, MarshalAs(UnmanagedType.Interface)] IAnsXYZ pVector, [In, MarshalAs(UnmanagedType.Interface)] IAnsReferenceColl piRefs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(102)]
        public virtual extern void BreakReference([In] eAnsCSysData dataItem);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(103)]
        public virtual extern void BreakAllReferences();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(104)]
        public virtual extern void FlipAxialPriority();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(105)]
        public virtual extern void Initialize();
        /// <summary>
        /// From here on, the members have no DispId attribute. Like every member, each one is
        /// matched to an interface member by name and signature. The array's marshaling is declared
        /// with a fixed length of 16 doubles, so callers allocate it first with at least 16
        /// elements. Because it is [Out] only, its contents on entry aren't meant as input.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetTransform([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=0x10)] double[] pdCSys);
        /// <summary>
        /// PutTransform takes the same fixed 16-element layout that GetTransform fills. The array
        /// is [In] only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PutTransform([In, MarshalAs(UnmanagedType.LPArray, SizeConst=0x10)] double[] pdCSys);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PutOrigin([In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pdOrigin);
        /// <summary>
        /// Unlike GetTransform, this array is [In, Out], so its contents are passed in and the
        /// results are copied back into the caller's array. It is declared with 3 elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetOrigin([In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pdOrigin);
        /// <summary>
        /// Each direction setter takes a three-element array marshaled as [In], and no value comes
        /// back through it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PutXDirection([In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pdXDirection);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PutYDirection([In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pdYDirection);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PutZDirection([In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pdZDirection);
        /// <summary>
        /// The results arrive through out parameters, not return values. Each interface pointer is
        /// wrapped on return and is null if the native side returns a null pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetOriginReferences([MarshalAs(UnmanagedType.Interface)] out IAnsReferenceColl piRefs);
        /// <summary>
        /// The first and last axial queries return two things: which axis is meant, as an
        /// eAnsCSysData value, and that axis's reference collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetFirstAxialReferences(out eAnsCSysData eAxis, [MarshalAs(UnmanagedType.Interface)] out IAnsReferenceColl piRefs);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLastAxialReferences(out eAnsCSysData eAxis, [MarshalAs(UnmanagedType.Interface)] out IAnsReferenceColl piRefs);
        /// <summary>
        /// SetOriginData and GetOriginData form a pair that moves an alignment type, a vector and
        /// references together. The first-axis and last-axis data methods below follow the same
        /// shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetOriginData([In] eAnsCSysAlignType alignType, [In, MarshalAs(UnmanagedType.Interface)] IAnsXYZ pVector, [In, MarshalAs(UnmanagedType.Interface)] IAnsReferenceColl piRefs);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetOriginData(out eAnsCSysAlignType alignType, [MarshalAs(UnmanagedType.Interface)] out IAnsXYZ pVector, [MarshalAs(UnmanagedType.Interface)] out IAnsReferenceColl piRefs);
        /// <summary>
        /// Axis selection uses a setter with an [In] value and a getter with an out parameter, for
        /// both the first axis and the last axis.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFirstAxis([In] eAnsCSysData dataItem);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetFirstAxis(out eAnsCSysData dataItem);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetLastAxis([In] eAnsCSysData dataItem);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLastAxis(out eAnsCSysData dataItem);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFirstAxisData([In] eAnsCSysAlignType alignType, [In, MarshalAs(UnmanagedType.Interface)] IAnsXYZ pVector, [In, MarshalAs(UnmanagedType.Interface)] IAnsReferenceColl piRefs);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetFirstAxisData(out eAnsCSysAlignType alignType, [MarshalAs(UnmanagedType.Interface)] out IAnsXYZ pVector, [MarshalAs(UnmanagedType.Interface)] out IAnsReferenceColl piRefs);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetLastAxisData([In] eAnsCSysAlignType alignType, [In, MarshalAs(UnmanagedType.Interface)] IAnsXYZ pVector, [In, MarshalAs(UnmanagedType.Interface)] IAnsReferenceColl piRefs);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLastAxisData(out eAnsCSysAlignType alignType, [MarshalAs(UnmanagedType.Interface)] out IAnsXYZ pVector, [MarshalAs(UnmanagedType.Interface)] out IAnsReferenceColl piRefs);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetAxesCollinear();

        /// <summary>
        /// FlipFirstAxis and FlipLastAxis are read-write flags with no DispId attribute. Like the
        /// other members, each accessor is forwarded to the native object.
        /// </summary>
        public virtual extern bool FlipFirstAxis
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        public virtual extern bool FlipLastAxis
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }
}
