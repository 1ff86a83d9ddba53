/*
 * Declares a managed wrapper that the runtime binds to a COM object for a catenary joint. It
 * exposes identity, naming, tree-display and state members, plus four mass and drag values and a
 * state check. Every member is extern, so each read, write or call goes straight to the COM object
 * and nothing is stored on the managed side. The common members appear twice, once as public
 * virtual members and again as explicit IAQWAObjectCommonHelper members with the same dispatch
 * IDs, so either route reaches the same COM member. A failing HRESULT from the COM side surfaces
 * as an exception at the call.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With ComImport and this Guid, creating an instance creates the COM object registered under
    /// that class ID. ClassInterfaceType.None means no class interface is generated, so COM clients
    /// see only the implemented interfaces.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("2d4c2ac2-3def-4c8c-9108-443116718644")]
    public class _AQWACatenaryJointClass : IAQWACatenaryJoint, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// Each DispId is the dispatch ID used when the member is invoked through IDispatch. The
        /// explicit member further down repeats it, so changing one value splits the two routes
        /// apart.
        /// </summary>
        [DispId(0x33)]
        public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] get; }

        [DispId(0x34)]
        public virtual extern KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] get; }

        /// <summary>
        /// The name crosses as a BSTR in both directions; the setter passes its value in only.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x40)]
        public virtual extern bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)] get; }

        [DispId(0x41)]
        public virtual extern bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)] get; }

        [DispId(0x3f)]
        public virtual extern string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(5)]
        public virtual extern string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        public virtual extern string Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x35)]
        public virtual extern string Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x36)]
        public virtual extern string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x37)]
        public virtual extern int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] get; }

        [DispId(0x38)]
        public virtual extern int PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] get; }

        /// <summary>
        /// The setter marks its value only as In and relies on default string marshalling, while
        /// the getter names BStr explicitly.
        /// </summary>
        [DispId(2)]
        public virtual extern string Visibility { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }

        /// <summary>
        /// Takes a dispatch ID and hands pDisp over as an IDispatch pointer.
        /// </summary>
        [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ButtonPress([In] int dispid, [MarshalAs(UnmanagedType.IDispatch), In] object pDisp);

        [DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

        [DispId(7)]
        public virtual extern bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

        [DispId(0x3c)]
        public virtual extern KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3c)] get; }

        [DispId(0x3d)]
        public virtual extern bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)] get; }

        [DispId(0x3e)]
        public virtual extern bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)] get; }

        /// <summary>
        /// Looks up a parameter name by dispatch ID and returns it as a BSTR; the get_ prefix is
        /// how a COM indexed property getter appears when imported as a method.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);

        /// <summary>
        /// Uses the same dispid-keyed lookup as the method above, but returns a KAQWAType for that
        /// member.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern KAQWAType get_UnitType([In] int dispid);

        /// <summary>
        /// Returns the child at index i as a VARIANT converted to a managed object, so the caller
        /// must cast the result. ChildrenCount reports how many children the COM object has.
        /// </summary>
        [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Children([In] int i);

        /// <summary>
        /// The members from here to StateCheck belong to the joint itself and have no explicit
        /// IAQWAObjectCommonHelper counterpart below.
        /// </summary>
        [DispId(0x65)]
        public virtual extern KAQWACompJoint JointOptions { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)] [param: In] set; }

        /// <summary>
        /// This and the three doubles after it are read and written directly on the COM object,
        /// with no range check on the managed side.
        /// </summary>
        [DispId(0x66)]
        public virtual extern double StrMass { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)] [param: In] set; }

        [DispId(0x67)]
        public virtual extern double WaterMass { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)] [param: In] set; }

        [DispId(0x68)]
        public virtual extern double AddedMass { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)] [param: In] set; }

        [DispId(0x69)]
        public virtual extern double DragCdArea { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)] [param: In] set; }

        /// <summary>
        /// Takes no arguments and returns nothing, so its effect shows only through the object's
        /// other members or through an exception.
        /// </summary>
        [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StateCheck();

        /// <summary>
        /// The explicit IAQWAObjectCommonHelper implementations start here. Each repeats the
        /// dispatch ID of its public twin, so both routes call the same COM member.
        /// </summary>
        [DispId(0x33)]
        extern uint IAQWAObjectCommonHelper.ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] get; }
        [DispId(0x34)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] get; }

        [DispId(1)]
        extern string IAQWAObjectCommonHelper.Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x40)]
        extern bool IAQWAObjectCommonHelper.IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)] get; }
        [DispId(0x41)]
        extern bool IAQWAObjectCommonHelper.IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)] get; }
        [DispId(0x3f)]
        extern string IAQWAObjectCommonHelper.LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(6)]
        extern string IAQWAObjectCommonHelper.Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Through IAQWAObjectCommonHelper, Image is read-only, while the public Image above also
        /// has a setter.
        /// </summary>
        [DispId(0x35)]
        extern string IAQWAObjectCommonHelper.Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x36)]
        extern string IAQWAObjectCommonHelper.SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x37)]
        extern int IAQWAObjectCommonHelper.ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] get; }
        [DispId(0x38)]
        extern int IAQWAObjectCommonHelper.PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] get; }
        [DispId(2)]
        extern string IAQWAObjectCommonHelper.Visibility { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }

        /// <summary>
        /// Uses the same dispatch ID as the public ButtonPress, so the class and the interface
        /// reach one COM method.
        /// </summary>
        [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [MarshalAs(UnmanagedType.IDispatch), In] object pDisp);

        [DispId(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
        [DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

        [DispId(0x3c)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3c)] get; }
        [DispId(0x3d)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)] get; }
        [DispId(0x3e)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)] get; }

        /// <summary>
        /// Carries no DispId attribute, unlike the members above, and appears only as a public
        /// member, with no explicit helper counterpart.
        /// </summary>
        public virtual extern uint ParentID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
