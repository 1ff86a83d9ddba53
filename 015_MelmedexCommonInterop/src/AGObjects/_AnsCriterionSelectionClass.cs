/*
 * Exposes a COM criterion-selection object to managed code. Every property and method is an extern
 * member with no managed body, so each get, set or call is carried out by the COM object behind
 * the class GUID and reached through IAnsCriterionSelection. Most properties pair an enum from the
 * agmTypes namespace with a dispatch ID. The two property-name checks sit apart at dispatch IDs
 * 101 and 102.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using Melmedex.Common.Interop.agmTypes;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None means no extra class interface is generated, so callers work through
    /// the implemented interface; FCanCreate marks the type library class as creatable.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("5df2762b-e6c7-4a86-9b06-b76deb6edab1"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport]
    public class _AnsCriterionSelectionClass : IAnsCriterionSelection
    {
        /// <summary>
        /// State has only a getter, so it can be read but never assigned from managed code.
        /// </summary>
        [DispId(1)]
        public virtual extern ansFeatureState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

        [DispId(2)]
        public virtual extern ansCriterionActionType ActionType { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }

        [DispId(3)]
        public virtual extern ansTopoType FilterType { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }

        [DispId(4)]
        public virtual extern ansCriterionType CriterionType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

        [DispId(5)]
        public virtual extern ansCriterionOperatorType OperationType { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In] set; }

        /// <summary>
        /// Value, RangeMin and RangeMax are plain doubles; nothing in this class checks that
        /// RangeMin is below RangeMax or relates either bound to Value.
        /// </summary>
        [DispId(6)]
        public virtual extern double Value { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In] set; }

        [DispId(7)]
        public virtual extern ansBodyType BodyGeomType { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

        [DispId(8)]
        public virtual extern ansSurfaceType FaceGeomType { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [param: In] set; }

        [DispId(9)]
        public virtual extern ansEdgeType EdgeGeomType { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [param: In] set; }

        [DispId(10)]
        public virtual extern double RangeMin { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [param: In] set; }

        [DispId(11)]
        public virtual extern double RangeMax { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [param: In] set; }

        /// <summary>
        /// Expanded is typed as int rather than bool, and this class does not restrict which values
        /// are passed to it.
        /// </summary>
        [DispId(12)]
        public virtual extern int Expanded { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [param: In] set; }

        /// <summary>
        /// propname is marshalled as a BSTR and passed by reference but marked In only, so changes
        /// made on the COM side are not copied back to the caller's string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
        public virtual extern int isApplyCancel([In, MarshalAs(UnmanagedType.BStr)] ref string propname);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(102)]
        public virtual extern int isCheckable([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
    }
}
