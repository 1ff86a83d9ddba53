/*
 * Declares a dual COM interface for a native joint-section object. It holds scalar settings (Id,
 * SectionType, NumCrossSections, Pitch) and SectionData, which is indexed by section and by slot.
 * It also holds five indexed value lists: Lsys and Rdof of ints, and Fric, Stopped and Locked of
 * doubles. Each list has a get_ and set_ method sharing one DispId, plus a Create_ method that
 * takes a size. Declaration order fixes the vtable slots the native object is called through.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("930ac858-12f4-4436-89a8-99dc4b8ca06b")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IFEJointSection
    {
        [DispId(1)]
        int Id
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            set;
        }

        /// <summary>
        /// The enum crosses to the native object as its underlying integer value.
        /// </summary>
        [DispId(2)]
        _eSectionJointProp SectionType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            set;
        }

        /// <summary>
        /// lIndex lacks [In] while lSection has it; by-value ints marshal In by default, so both
        /// travel the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        double get_SectionData([In] int lSection, int lIndex);
        /// <summary>
        /// Shares DispId 3 with get_SectionData, forming one two-index property for late-bound
        /// callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void set_SectionData([In] int lSection, int lIndex, [In] double dValue);

        /// <summary>
        /// This count is separate from IFEJointProperties.NumCrossSections; nothing in these
        /// interfaces links the two values.
        /// </summary>
        [DispId(4)]
        int NumCrossSections
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            set;
        }

        /// <summary>
        /// Lsys and Rdof values are ints, while Fric, Stopped and Locked values are doubles, so
        /// each list's getter and setter must use its own type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        int get_Lsys([In] int lIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void set_Lsys([In] int lIndex, [In] int val);
        /// <summary>
        /// Each Create_ method takes a single int size and returns nothing; the get_/set_ pair that
        /// follows takes an index into the same list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void Create_Lsys([In] int size);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        int get_Rdof([In] int lIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void set_Rdof([In] int lIndex, [In] int val);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void Create_Rdof([In] int size);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        double get_Fric([In] int lIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void set_Fric([In] int lIndex, [In] double val);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void Create_Fric([In] int size);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        double get_Stopped([In] int lIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void set_Stopped([In] int lIndex, [In] double val);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        void Create_Stopped([In] int size);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        double get_Locked([In] int lIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void set_Locked([In] int lIndex, [In] double val);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void Create_Locked([In] int size);

        /// <summary>
        /// Pitch is one scalar on the section, not indexed per cross-section like SectionData.
        /// </summary>
        [DispId(15)]
        double Pitch
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [param: In]
            set;
        }
    }
}
