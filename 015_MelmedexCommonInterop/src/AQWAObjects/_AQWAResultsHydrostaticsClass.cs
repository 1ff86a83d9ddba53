/*
 * Declares a COM wrapper class for an object that exposes hydrostatic results. The ComImport
 * attribute and the Guid bind it to a registered COM class. Every member is extern, so each read,
 * write or call goes to that COM object, and no value is kept on the managed side. The class
 * implements two interfaces: one holds result queries and display toggles, the other naming,
 * linking, tree and update state. The helper members appear twice, once as public members and once
 * as explicit interface implementations, and both copies carry the same DispIds.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid makes constructing the class activate the registered COM object
    /// instead of a managed one. Such a class cannot hold managed fields or method bodies, so every
    /// member must stay extern.
    /// </summary>
    [ComImport, TypeLibType((short)2), ClassInterface((short)0), Guid("66b1d850-97ab-47d8-bf0b-e0472fc2688f")]
    public class _AQWAResultsHydrostaticsClass : IAQWAResultsHydrostatics, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// Each DispId must match the number the COM object publishes for that member. A mismatch
        /// would send late-bound calls to a different member or make them fail.
        /// </summary>
        [DispId(11)]
        public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }
        [DispId(12)]
        public virtual extern KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }
        /// <summary>
        /// String members are marshalled as BSTR in both directions. The marshaller converts the
        /// BSTR returned by the getter into a managed string and releases it, and it builds a BSTR
        /// from the value passed to the setter.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(24)]
        public virtual extern bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] get; }
        [DispId(25)]
        public virtual extern bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] get; }
        [DispId(23)]
        public virtual extern string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(5)]
        public virtual extern string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(6)]
        public virtual extern string Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(13)]
        public virtual extern string Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(14)]
        public virtual extern string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Read this with get_Children, which takes an int index, to walk the child items.
        /// </summary>
        [DispId(15)]
        public virtual extern int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }

        /// <summary>
        /// The dispid argument has the same int form that get_ParamNameByDispid and get_UnitType
        /// take. pDisp is passed as an IDispatch pointer, so a managed object given here must be
        /// usable as a COM dispatch object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
        public virtual extern void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        [DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
        [DispId(7)]
        public virtual extern bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }
        [DispId(20)]
        public virtual extern KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }
        [DispId(21)]
        public virtual extern bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] get; }
        [DispId(22)]
        public virtual extern bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] get; }

        /// <summary>
        /// The get_ prefix exposes a COM accessor that takes an argument as a plain method. C#
        /// cannot declare a named property with parameters, so it appears this way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern KAQWAType get_UnitType([In] int dispid);

        /// <summary>
        /// MarshalAs Struct means the result arrives as a VARIANT and is unwrapped into an object.
        /// The caller must cast it or query it for the interface it needs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Children([In] int i);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        public virtual extern void ClearResults();

        /// <summary>
        /// The display toggles use DispIds 100, 101 and 102. Each setter passes the new bool
        /// straight to the COM object, and each getter reads the value back from it.
        /// </summary>
        [DispId(100)]
        public virtual extern bool ShowCofG { [MethodImpl(MethodImplOptions.InternalCall), DispId(100)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(100)] [param: In] set; }
        [DispId(101)]
        public virtual extern bool ShowCofB { [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] [param: In] set; }
        [DispId(102)]
        public virtual extern bool ShowCofF { [MethodImpl(MethodImplOptions.InternalCall), DispId(102)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(102)] [param: In] set; }

        /// <summary>
        /// Returns a float, while ActualDisplacedVolume, GMX and OutOfBalanceFz below return
        /// double. A value read through this call therefore carries only single precision.
        /// arrayComponent is passed through as an unsigned integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(107)]
        public virtual extern float GetSingleResult([In] KAQWAResultHydrostatics component, [In] uint arrayComponent);

        /// <summary>
        /// Takes the same two arguments as GetSingleResult but returns the value as a string
        /// marshalled from a BSTR. It uses DispId 109, while GetSingleResult uses 107.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(109)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSingleResultString([In] KAQWAResultHydrostatics component, [In] uint arrayComponent);

        [DispId(110)]
        public virtual extern uint Structure { [MethodImpl(MethodImplOptions.InternalCall), DispId(110)] get; }
        /// <summary>
        /// Like GMX and OutOfBalanceFz, this is a read-only double fetched from the COM object on
        /// every access, so repeated reads can return different values.
        /// </summary>
        [DispId(111)]
        public virtual extern double ActualDisplacedVolume { [MethodImpl(MethodImplOptions.InternalCall), DispId(111)] get; }
        [DispId(112)]
        public virtual extern double GMX { [MethodImpl(MethodImplOptions.InternalCall), DispId(112)] get; }
        [DispId(113)]
        public virtual extern double OutOfBalanceFz { [MethodImpl(MethodImplOptions.InternalCall), DispId(113)] get; }

        /// <summary>
        /// Each explicit IAQWAObjectCommonHelper member repeats the DispId of its public twin, so a
        /// call through the class or through the interface names the same COM member. Changing one
        /// DispId without its twin would make the two paths disagree.
        /// </summary>
        [DispId(11)]
        extern uint IAQWAObjectCommonHelper.ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }
        [DispId(12)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }
        [DispId(1)]
        extern string IAQWAObjectCommonHelper.Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(24)]
        extern bool IAQWAObjectCommonHelper.IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] get; }
        [DispId(25)]
        extern bool IAQWAObjectCommonHelper.IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] get; }
        [DispId(23)]
        extern string IAQWAObjectCommonHelper.LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(6)]
        extern string IAQWAObjectCommonHelper.Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Unlike the public Image, this interface view has only a getter. Code that holds the
        /// object as IAQWAObjectCommonHelper can read the image but cannot set it.
        /// </summary>
        [DispId(13)]
        extern string IAQWAObjectCommonHelper.Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(14)]
        extern string IAQWAObjectCommonHelper.SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(15)]
        extern int IAQWAObjectCommonHelper.ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }
        public virtual extern uint ParentID { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        public virtual extern string Visibility { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Uses the same DispId and marshalling as the public ButtonPress, so pDisp must still be
        /// usable as IDispatch when it is called through the interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
        extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        /// <summary>
        /// Both accessors forward to DispId 4, the same member the public UpdateType reaches, so a
        /// value set through either view is seen by the other.
        /// </summary>
        [DispId(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
        [DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }
        [DispId(20)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }
        [DispId(21)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] get; }
        [DispId(22)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] get; }
    }
}
