/*
 * Wraps a native COM object that stores bar properties: Id, SectionPropId and OrigId, Area, Izz,
 * Iyy, Iyz, TorsionalConstant, NSM, an IsRigid flag and a linked IFEBeamSection. Every member is
 * an extern InternalCall, so values live in the native object. Comparison and copying take another
 * IFEBarProperties. Persistence goes through SaveData and LoadData on an IAnsMultiplatformStream,
 * the interface the element-type wrapper also implements.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.AnsCoreObjects;

    /// <summary>
    /// A creatable coclass with no generated class interface. Members are reached through
    /// IFEBarProperties or IAnsMultiplatformPersistence.
    /// </summary>
    [ComImport, Guid("D529898E-42BC-4CF5-9D28-56ABE4C7A1A3"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _FEBarPropertiesClass : IFEBarProperties, IAnsMultiplatformPersistence
    {
        /// <summary>
        /// Id, SectionPropId and OrigId are three separate read-write integers with their own
        /// dispatch IDs 1, 10 and 12.
        /// </summary>
        [DispId(1)]
        public virtual extern int Id { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(2)]
        public virtual extern double Area { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] set; }
        [DispId(3)]
        public virtual extern double Izz { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }
        [DispId(4)]
        public virtual extern double Iyy { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [param: In] [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(5)]
        public virtual extern double Iyz { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In] set; }
        [DispId(6)]
        public virtual extern double TorsionalConstant { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(7)]
        public virtual extern double NSM { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(8)]
        public virtual extern bool IsRigid { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; [param: In] [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Declared as a get_-prefixed method because it takes an argument. It compares this object
        /// with the one passed and returns a bool marshaled as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern bool get_IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] IFEBarProperties pIFEBarProperties);
        [DispId(10)]
        public virtual extern int SectionPropId { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// The getter and setter marshal the section as a COM interface pointer rather than as a
        /// managed object.
        /// </summary>
        [DispId(11)]
        public virtual extern IFEBeamSection BeamSection { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] set; }
        [DispId(12)]
        public virtual extern int OrigId { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] set; }
        /// <summary>
        /// Copies from the argument into this object. vbCopyOffsets is a second flag passed to
        /// native code, marshaled as VARIANT_BOOL.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Copy([In, MarshalAs(UnmanagedType.Interface)] IFEBarProperties pIFEBarProperties, [In] bool vbCopyOffsets);

        #region IAnsMultiplatformPersistence Members

        /// <summary>
        /// Accepts any IAnsMultiplatformStream, so an instance of the element-type wrapper can
        /// serve as the target.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveData([In, MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pStream);
        /// <summary>
        /// The version number is supplied by the caller alongside the stream. It is not read from
        /// this object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadData([In, MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pStream, [In] uint version);
        /// <summary>
        /// PID, Class and Version are read-only uints; no setters are declared.
        /// </summary>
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

        #endregion
    }
}
