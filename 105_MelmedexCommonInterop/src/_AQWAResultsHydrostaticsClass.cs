/*
 * Exposes one hydrostatics results object of an external COM component to managed code through the
 * runtime-callable wrapper the runtime builds. No member has a managed body: each extern
 * InternalCall member is forwarded by the runtime to the COM object, through the interface that
 * declares it. The DispId on each member gives its number for IDispatch calls. The members fall
 * into two groups: common tree-object members, which are public and also implemented explicitly
 * for IAQWAObjectCommonHelper with matching DispIds, and result queries such as GetSingleResult,
 * ShowCofG and GMX that belong to IAQWAResultsHydrostatics.
 */
namespace Melmedex.Common.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    namespace AQWAObjects
    {
      /// <summary>
      /// Because of ComImport, creating this class with new makes the runtime create the COM object
      /// registered under the Guid below. ClassInterfaceType.None means no class interface is
      /// generated, so all traffic goes through the two implemented interfaces. FCanCreate marks
      /// the coclass as creatable in type-library terms.
      /// </summary>
      [ComImport]
      [TypeLibType(TypeLibTypeFlags.FCanCreate)]
      [ClassInterface(ClassInterfaceType.None)]
      [Guid("66B1D850-97AB-47D8-BF0B-E0472FC2688F")]
      public class _AQWAResultsHydrostaticsClass : IAQWAResultsHydrostatics, IAQWAObjectCommonHelper
      {
        /// <summary>
        /// DispId 51 is reused by the explicit IAQWAObjectCommonHelper.ID below, so both routes
        /// reach the same COM member. A renumbered DispId must change in both places, or IDispatch
        /// calls land on a different member.
        /// </summary>
        [DispId(51)]
        public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] get; }

        [DispId(52)]
        public virtual extern KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] get; }

        /// <summary>
        /// Strings cross the boundary as BSTRs: the getter turns the returned BSTR into a managed
        /// string, and the setter converts the assigned value into a BSTR for the call.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(64)]
        public virtual extern bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(64)] get; }

        [DispId(65)]
        public virtual extern bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(65)] get; }

        [DispId(63)]
        public virtual extern string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(63)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(5)]
        public virtual extern string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        public virtual extern string Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Here Image has a setter, while the explicit IAQWAObjectCommonHelper.Image further down
        /// has only a getter. Code that holds the object only as that interface can read Image but
        /// not assign it.
        /// </summary>
        [DispId(53)]
        public virtual extern string Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(54)]
        public virtual extern string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(55)]
        public virtual extern int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(55)] get; }

        [DispId(56)]
        public virtual extern int PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(56)] get; }

        /// <summary>
        /// The object argument is passed to COM as an IDispatch pointer, so the value given must be
        /// a COM-visible object that exposes IDispatch. The dispid argument is a plain int handed
        /// through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(59)]
        public virtual extern void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        [DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

        [DispId(7)]
        public virtual extern bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

        [DispId(60)]
        public virtual extern KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }

        [DispId(61)]
        public virtual extern bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(61)] get; }

        [DispId(62)]
        public virtual extern bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(62)] get; }

        /// <summary>
        /// Takes a dispatch id as its argument and returns, as a BSTR-marshalled string, whatever
        /// the COM side reports for it. Together with get_UnitType it describes a member by its
        /// DispId rather than by name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern KAQWAType get_UnitType([In] int dispid);

        /// <summary>
        /// The result is marshalled as a VARIANT and converted into the managed value it holds.
        /// Callers must cast it to the expected type; an empty VARIANT arrives as null.
        /// ChildrenCount gives the count that i is presumably meant to stay under, though no bound
        /// is checked on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(57)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Children([In] int i);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(81)]
        public virtual extern void ClearResults();

        [DispId(100)]
        public virtual extern bool ShowCofG { [MethodImpl(MethodImplOptions.InternalCall), DispId(100)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(100)] [param: In] set; }

        [DispId(101)]
        public virtual extern bool ShowCofB { [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] [param: In] set; }

        [DispId(102)]
        public virtual extern bool ShowCofF { [MethodImpl(MethodImplOptions.InternalCall), DispId(102)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(102)] [param: In] set; }

        /// <summary>
        /// Selects one hydrostatic quantity by the KAQWAResultHydrostatics enum, plus an element
        /// index for quantities that have several components. It returns the value as a
        /// single-precision float.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(107)]
        public virtual extern float GetSingleResult([In] KAQWAResultHydrostatics component, [In] uint arrayComponent);

        /// <summary>
        /// Returns the COM boolean result directly. The shown code enforces no calling order
        /// between this, ClearResults and the result getters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(108)]
        public virtual extern bool IniResults();

        /// <summary>
        /// Takes the same two selectors as GetSingleResult but returns the value as a
        /// BSTR-marshalled string instead of a float.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(109)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSingleResultString([In] KAQWAResultHydrostatics component, [In] uint arrayComponent);

        /// <summary>
        /// Through DispIds 110 to 113, this block exposes further read-only values fetched straight
        /// from COM: a structure number, the displaced volume, GMX and the vertical out-of-balance
        /// force.
        /// </summary>
        [DispId(110)]
        public virtual extern uint Structure { [MethodImpl(MethodImplOptions.InternalCall), DispId(110)] get; }

        [DispId(111)]
        public virtual extern double ActualDisplacedVolume { [MethodImpl(MethodImplOptions.InternalCall), DispId(111)] get; }

        [DispId(112)]
        public virtual extern double GMX { [MethodImpl(MethodImplOptions.InternalCall), DispId(112)] get; }

        [DispId(113)]
        public virtual extern double OutOfBalanceFz { [MethodImpl(MethodImplOptions.InternalCall), DispId(113)] get; }

        /// <summary>
        /// From here on, the explicit IAQWAObjectCommonHelper implementations repeat the DispIds of
        /// the public members above. A caller typed as the helper interface goes through these
        /// declarations, not through the public virtual ones.
        /// </summary>
        [DispId(51)]
        extern uint IAQWAObjectCommonHelper.ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] get; }

        [DispId(52)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] get; }

        [DispId(1)]
        extern string IAQWAObjectCommonHelper.Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(64)]
        extern bool IAQWAObjectCommonHelper.IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(64)] get; }

        [DispId(65)]
        extern bool IAQWAObjectCommonHelper.IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(65)] get; }

        [DispId(63)]
        extern string IAQWAObjectCommonHelper.LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(63)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        extern string IAQWAObjectCommonHelper.Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(53)]
        extern string IAQWAObjectCommonHelper.Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(54)]
        extern string IAQWAObjectCommonHelper.SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(55)]
        extern int IAQWAObjectCommonHelper.ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(55)] get; }

        [DispId(56)]
        extern int IAQWAObjectCommonHelper.PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(56)] get; }

        /// <summary>
        /// Unlike its neighbours, Visibility carries no DispId, so no dispatch number is declared
        /// for it here. Its setter omits an explicit BStr attribute and relies on the default
        /// string marshalling for COM interop.
        /// </summary>
        public virtual extern string Visibility { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(59)]
        extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        [DispId(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

        [DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

        [DispId(60)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }

        [DispId(61)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(61)] get; }

        [DispId(62)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(62)] get; }

        /// <summary>
        /// ParentID, like Visibility, is a public extern member with no DispId and no explicit
        /// IAQWAObjectCommonHelper counterpart in this class.
        /// </summary>
        public virtual extern uint ParentID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
      }
    }
}
