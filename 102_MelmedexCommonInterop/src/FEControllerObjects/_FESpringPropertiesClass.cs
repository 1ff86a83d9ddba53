/*
 * Describes spring properties in a COM-imported class, and the runtime forwards each extern member
 * to the native object. Id, Stiffness, DampingCoefficient, OrigId and IsGenlSpring are read-write.
 * get_IsEqualTo compares this object with another IFESpringProperties. The nominal stiffness and
 * damping values are indexed by an int and read or written through paired get_ and set_ methods.
 * SaveData, LoadData, PID, Class and Version provide the same stream persistence as the other
 * property types in this namespace.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;
namespace Melmedex.Common.Interop.FEControllerObjects
{
    [ComImport, ClassInterface((short)0), TypeLibType(2), Guid("b8b1b02a-7cce-4370-a469-c35efbcff0ac")]
    public class _FESpringPropertiesClass : IFESpringProperties, Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenMultiplatformPersistence
    {
        [DispId(1)]
        public virtual extern int Id
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In]
            set;
        }
        /// <summary>
        /// Stiffness and DampingCoefficient are single values, kept apart from the nominal values
        /// that are indexed through the methods further down.
        /// </summary>
        [DispId(2)]
        public virtual extern double Stiffness
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [param: In]
            set;
        }
        [DispId(3)]
        public virtual extern double DampingCoefficient
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [param: In]
            set;
        }
        /// <summary>
        /// The native object does the comparison rather than managed code, and the result comes
        /// back as a bool with default marshalling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern bool get_IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] IFESpringProperties pIIFESpringProperties);
        [DispId(5)]
        public virtual extern int OrigId
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [param: In]
            set;
        }
        /// <summary>
        /// IsGenlSpring is a read-write flag with no MarshalAs, so the default boolean marshalling
        /// for COM calls applies.
        /// </summary>
        [DispId(6)]
        public virtual extern bool IsGenlSpring
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            [param: In]
            set;
        }
        /// <summary>
        /// The getter and setter share DispId 7, and the damping pair below shares DispId 8, so
        /// late-bound callers see each pair as one indexed property addressed by the int argument.
        /// For example, set_NominalStiffness(2, 1500.0) writes the entry at index 2, and
        /// get_NominalStiffness(2) reads that same entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern double get_NominalStiffness(int lIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void set_NominalStiffness(int lIndex, [In] double dStiffness);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern double get_NominalDamping(int lIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void set_NominalDamping(int lIndex, [In] double dDamping);
        /// <summary>
        /// SaveData and LoadData use the same IAnsMultiplatformStream contract as the step and
        /// spot-weld types, and LoadData also receives a uint version.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveData([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadData([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream, [In] uint version);
        public virtual extern uint PID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        public virtual extern uint Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        public virtual extern uint Version
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
