/*
 * Managed wrapper for a COM object that carries an extended mesh's properties: creating the class
 * starts the COM object, and every member is extern, so each call goes straight to that object.
 * Most members are tagged with a dispatch number. The same numbers appear twice, once on the
 * public virtual members and once on the explicit IAQWAObjectCommonHelper members, so both paths
 * reach the same COM member. Nothing is stored in managed code, so all state lives in the COM
 * object and the object decides the order of calls it accepts.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects { 
    /// <summary>
    /// With ComImport, this Guid is the class id that the runtime uses to create the COM object
    /// when the class is constructed with new, and FCanCreate marks that class as creatable.
    /// </summary>
    [Guid("533558D7-C56A-4F4A-B1F4-D0F7D78AAF2E")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _AQWAExtendedMeshClass : IAQWAExtendedMesh, IAQWAObjectCommonHelper {
        /// <summary>
        /// Same dispatch number as the explicit IAQWAObjectCommonHelper.ID further down, so both
        /// reach one COM property; the value is an unsigned 32-bit integer.
        /// </summary>
        [DispId(51)]
        public virtual extern uint ID {
            // InternalCall with no body means the runtime forwards the call to the COM object
            // instead of running managed code.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            get;
        }

        [DispId(52)]
        public virtual extern KAQWAClassID Class {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            get;
        }

        /// <summary>
        /// Read and write property; both accessors use dispatch 1, the same as the explicit helper
        /// Name.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(64)]
        public virtual extern bool IsPropagated {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(64)]
            get;
        }

        [DispId(65)]
        public virtual extern bool IsLinked {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(65)]
            get;
        }

        /// <summary>
        /// Read-only here, so the value can only come from the COM side.
        /// </summary>
        [DispId(63)]
        public virtual extern string LinkedItemName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(63)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(5)]
        public virtual extern string NameSuffix {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(6)]
        public virtual extern string Hash {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Public Image has a setter, but the explicit helper Image below has only a getter, so
        /// code that holds the object as IAQWAObjectCommonHelper cannot set it.
        /// </summary>
        [DispId(53)]
        public virtual extern string Image {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(54)]
        public virtual extern string SelectedImage {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Count from the COM object, dispatch 55, read through the same member as the explicit
        /// helper ChildrenCount.
        /// </summary>
        [DispId(55)]
        public virtual extern int ChildrenCount {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            get;
        }

        [DispId(56)]
        public virtual extern int PropertiesCount {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            get;
        }

        /// <summary>
        /// pDisp is marshalled as an IDispatch pointer, so the object passed has to be one that COM
        /// can reach through IDispatch; dispid is passed on as a plain int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(59)]
        public virtual extern void ButtonPress([In] int dispid, [In][MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Enum values cross the boundary as their underlying integers, so the COM side must accept
        /// every value passed here.
        /// </summary>
        [DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            set;
        }

        [DispId(7)]
        public virtual extern bool ShowIfBetaOnly {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            set;
        }

        [DispId(60)]
        public virtual extern KAQWAIconState UptoDateState {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            get;
        }

        [DispId(61)]
        public virtual extern bool IsAnalysisSpecific {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61)]
            get;
        }

        [DispId(62)]
        public virtual extern bool IsHiddenFromTree {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(62)]
            get;
        }

        /// <summary>
        /// An int property, not a bool, so the COM object receives the integer exactly as set.
        /// </summary>
        [DispId(316)]
        public virtual extern int InflationOnOff {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(316)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(316)]
            [param: In]
            set;
        }

        [DispId(317)]
        public virtual extern int PinchingOnOff {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(317)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(317)]
            [param: In]
            set;
        }

        /// <summary>
        /// Written as a get_ method with an argument because C# cannot declare this indexed COM
        /// property as a plain property; dispatch 8 returns a BSTR for the int passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);

        /// <summary>
        /// Indexed getter on dispatch 9 that takes an int and returns a KAQWAType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern KAQWAType get_UnitType([In] int dispid);

        /// <summary>
        /// Struct on the return means the COM side hands back a VARIANT, and the runtime turns it
        /// into a managed object whose runtime type depends on what the VARIANT holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Children([In] int i);

        /// <summary>
        /// Takes and returns nothing; any effect stays inside the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        public virtual extern void StateCheck();

        /// <summary>
        /// Members from dispatch 316 up are tagged only on the public side and have no copy among
        /// the explicit helper members.
        /// </summary>
        [DispId(324)]
        public virtual extern KAQWAExtMeshControlType ControlType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(324)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(324)]
            [param: In]
            set;
        }

        /// <summary>
        /// The file name is passed to and from COM as a BSTR.
        /// </summary>
        [DispId(325)]
        public virtual extern string ImportFileName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(325)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(325)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Explicit implementations are not virtual and can be called only through an
        /// IAQWAObjectCommonHelper reference, but they share dispatch numbers with the public
        /// members, so both give the same result.
        /// </summary>
        [DispId(51)]
        extern uint Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            get;
        }

        [DispId(52)]
        extern KAQWAClassID Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Class {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            get;
        }

        /// <summary>
        /// Explicit helper Name, with the same get and set dispatch 1 as the public Name.
        /// </summary>
        [DispId(1)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Name {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(64)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsPropagated {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(64)]
            get;
        }

        [DispId(65)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsLinked {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(65)]
            get;
        }

        [DispId(63)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.LinkedItemName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(63)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(5)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.NameSuffix {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(6)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Hash {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// An explicit implementation must match its interface member exactly, so
        /// IAQWAObjectCommonHelper declares Image with only a getter.
        /// </summary>
        [DispId(53)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Image {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(54)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.SelectedImage {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(55)]
        extern int Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ChildrenCount {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            get;
        }

        [DispId(56)]
        extern int Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.PropertiesCount {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            get;
        }

        /// <summary>
        /// Public read and write property with no DispId, unlike the other members; the setter has
        /// no BStr attribute.
        /// </summary>
        public virtual extern string Visibility {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Explicit helper ButtonPress, sharing dispatch 59 and the IDispatch marshalling of pDisp
        /// with the public ButtonPress.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(59)]
        extern void Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In][MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Explicit helper UpdateType, read and write on dispatch 4, the same as the public
        /// property.
        /// </summary>
        [DispId(4)]
        extern KAQWAUpdateType Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UpdateType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            set;
        }

        [DispId(7)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ShowIfBetaOnly {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            set;
        }

        [DispId(60)]
        extern KAQWAIconState Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UptoDateState {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            get;
        }

        [DispId(61)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsAnalysisSpecific {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61)]
            get;
        }

        [DispId(62)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsHiddenFromTree {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(62)]
            get;
        }

        /// <summary>
        /// Read-only unsigned id with no DispId; it has no copy among the explicit helper members.
        /// </summary>
        public virtual extern uint ParentID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
