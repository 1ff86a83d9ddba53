/*
 * Declares the managed view of a native COM object that describes one selection criterion. It
 * exposes a read-only state, the action, filter and criterion kinds, a comparison operator with a
 * single value or a minimum and maximum, filters for body, face and edge geometry, and an expanded
 * flag. Every member is implemented by the runtime's COM interop layer, so each call goes straight
 * to the native object.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using Melmedex.Common.Interop.agmTypes;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must equal the native interface ID, because the runtime asks the object for the
    /// interface by that value. The interface is dual, so members are called through vtable slots
    /// in declaration order after the IDispatch methods, and reordering or inserting members shifts
    /// every later slot.
    /// </summary>
    [ComImport, Guid("6529D4F2-ADE7-472C-866B-FF703333E854"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsCriterionSelection
    {
        [DispId(1)]
        ansFeatureState State { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(2)]
        ansCriterionActionType ActionType { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(3)]
        ansTopoType FilterType { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(4)]
        ansCriterionType CriterionType { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(5)]
        ansCriterionOperatorType OperationType { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(6)]
        double Value { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(7)]
        ansBodyType BodyGeomType { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(8)]
        ansSurfaceType FaceGeomType { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(9)]
        ansEdgeType EdgeGeomType { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(10)]
        double RangeMin { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(11)]
        double RangeMax { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Expanded is an int rather than a bool, so it crosses COM as a 32-bit integer and callers
        /// compare it with numbers.
        /// </summary>
        [DispId(12)]
        int Expanded { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// The methods start at DispId 0x65, which is 101, apart from the property IDs 1 to 12.
        /// Each takes a property name as a BSTR by ref, and [In] limits marshalling to the inbound
        /// direction, so a change the callee makes to the string is not copied back.
        /// </summary>
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)]
        int isApplyCancel([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
        [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)]
        int isCheckable([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
    }
}
