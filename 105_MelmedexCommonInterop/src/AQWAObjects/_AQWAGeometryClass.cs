/*
 * Wraps a COM geometry object so managed code can read and set its naming, tree-display, water,
 * seabed and gravity settings. No member has a managed body: each is extern with InternalCall, so
 * the runtime forwards every get, set and call to the COM object, and nothing is stored on the
 * managed side. The public virtual members and a second set of explicit IAQWAObjectCommonHelper
 * implementations repeat the same DispIds, so both routes reach the same COM member. A failing COM
 * result reaches the caller as an exception, not as a return value.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because the class is ComImport, constructing it with new creates the COM object registered
    /// under this Guid. ClassInterface value 0 is ClassInterfaceType.None, so no class interface is
    /// exposed and the object is used through the interfaces it implements.
    /// </summary>
    [Guid("32d66d65-d6f8-4f0b-b666-902d114044b1"), ClassInterface((short) 0), ComImport, TypeLibType((short) 2)]
    public class _AQWAGeometryClass : IAQWAGeometry, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// The getter has no setter, so the identifier is fixed by the COM side. The
        /// IAQWAObjectCommonHelper implementation further down reuses DispId 51 and returns the
        /// same value.
        /// </summary>
        [DispId(51)]
        public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] get; }

        [DispId(52)]
        public virtual extern KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] get; }

        /// <summary>
        /// The getter marks its result as a BSTR. The setter has no MarshalAs, but the default
        /// string marshaling for COM is also BSTR, so both directions use the same string form.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }

        [DispId(64)]
        public virtual extern bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(64)] get; }

        [DispId(65)]
        public virtual extern bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(65)] get; }

        /// <summary>
        /// This is read-only here. Together with IsLinked it reports the link state, which managed
        /// code cannot change through this class.
        /// </summary>
        [DispId(63)]
        public virtual extern string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(63)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(5)]
        public virtual extern string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] set; }

        [DispId(6)]
        public virtual extern string Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] set; }

        /// <summary>
        /// Image can be read and written through a class reference. The IAQWAObjectCommonHelper
        /// implementation below declares only a getter, so code holding that interface cannot set
        /// it.
        /// </summary>
        [DispId(53)]
        public virtual extern string Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] set; }

        [DispId(54)]
        public virtual extern string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// The counts come from the COM object on each read and are not cached. A caller walking
        /// children should read ChildrenCount again after any change that may alter the tree.
        /// </summary>
        [DispId(55)]
        public virtual extern int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(55)] get; }

        [DispId(56)]
        public virtual extern int PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(56)] get; }

        /// <summary>
        /// The pDisp argument is marshaled as an IDispatch pointer, so the object passed must be
        /// exposable to COM through IDispatch. The dispid argument is passed through unchanged as
        /// an int.
        /// </summary>
        [DispId(59), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ButtonPress([In] int dispid, [MarshalAs(UnmanagedType.IDispatch), In] object pDisp);

        [DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] set; }

        [DispId(7)]
        public virtual extern bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] set; }

        [DispId(60)]
        public virtual extern KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }

        [DispId(61)]
        public virtual extern bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(61)] get; }

        [DispId(62)]
        public virtual extern bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(62)] get; }

        /// <summary>
        /// This is exposed as a method rather than an indexed property, so callers pass the dispid
        /// argument directly. The name comes back as a BSTR.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);
        /// <summary>
        /// This takes the same kind of dispid argument as get_ParamNameByDispid and returns the
        /// KAQWAType enum, which is marshaled as its underlying integer.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern KAQWAType get_UnitType([In] int dispid);
        /// <summary>
        /// UnmanagedType.Struct on an object return means the value arrives as a VARIANT. The
        /// caller must test and cast the result; an empty VARIANT comes back as null.
        /// </summary>
        [DispId(57), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Children([In] int i);
        /// <summary>
        /// AttachedAssemblyID and AssemblyName are separate COM members, DispIds 102 and 101.
        /// Setting one through this class does not update the other on the managed side.
        /// </summary>
        [DispId(102)]
        public virtual extern uint AttachedAssemblyID { [MethodImpl(MethodImplOptions.InternalCall), DispId(102)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(102)] set; }

        [DispId(101)]
        public virtual extern string AssemblyName { [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] set; }

        /// <summary>
        /// The water doubles occupy DispIds 103 to 107 and are passed by value. The managed side
        /// does no range checks, so any limit on these values is applied, if at all, by the COM
        /// object when the setter runs.
        /// </summary>
        [DispId(103)]
        public virtual extern double WaterLevel { [MethodImpl(MethodImplOptions.InternalCall), DispId(103)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(103)] set; }

        [DispId(104)]
        public virtual extern double WaterDepth { [MethodImpl(MethodImplOptions.InternalCall), DispId(104)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(104)] set; }

        [DispId(105)]
        public virtual extern double WaterDensity { [MethodImpl(MethodImplOptions.InternalCall), DispId(105)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(105)] set; }

        [DispId(106)]
        public virtual extern double WaterX { [MethodImpl(MethodImplOptions.InternalCall), DispId(106)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(106)] set; }

        [DispId(107)]
        public virtual extern double WaterY { [MethodImpl(MethodImplOptions.InternalCall), DispId(107)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(107)] set; }

        /// <summary>
        /// ImpSolids, ImpSurfaces and ImpLines are three independent flags, DispIds 108 to 110.
        /// Setting one leaves the others as they were on the managed side.
        /// </summary>
        [DispId(108)]
        public virtual extern bool ImpSolids { [MethodImpl(MethodImplOptions.InternalCall), DispId(108)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(108)] set; }

        [DispId(109)]
        public virtual extern bool ImpSurfaces { [MethodImpl(MethodImplOptions.InternalCall), DispId(109)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(109)] set; }

        [DispId(110)]
        public virtual extern bool ImpLines { [MethodImpl(MethodImplOptions.InternalCall), DispId(110)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(110)] set; }

        /// <summary>
        /// RNDD and SC1 are used under their names as given. RNDD is the KAQWARNDDType enum and SC1
        /// an unsigned int, so a negative value cannot be passed to SC1.
        /// </summary>
        [DispId(113)]
        public virtual extern KAQWARNDDType RNDD { [MethodImpl(MethodImplOptions.InternalCall), DispId(113)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(113)] set; }

        [DispId(114)]
        public virtual extern uint SC1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(114)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(114)] set; }

        /// <summary>
        /// SeabedType, SeabedMuInline and SeabedMuLateral form one group, DispIds 115 to 117.
        /// </summary>
        [DispId(115)]
        public virtual extern KAQWASeabedSurfaceType SeabedType { [MethodImpl(MethodImplOptions.InternalCall), DispId(115)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(115)] set; }

        [DispId(116)]
        public virtual extern double SeabedMuInline { [MethodImpl(MethodImplOptions.InternalCall), DispId(116)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(116)] set; }

        [DispId(117)]
        public virtual extern double SeabedMuLateral { [MethodImpl(MethodImplOptions.InternalCall), DispId(117)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(117)] set; }

        /// <summary>
        /// DefineGlobalSeabed uses DispId 123 but is declared before DispId 122. Dispatch binds by
        /// DispId, so declaration order here does not change which COM member is reached.
        /// </summary>
        [DispId(123)]
        public virtual extern KAQWAGlobalSeabedDefinition DefineGlobalSeabed { [MethodImpl(MethodImplOptions.InternalCall), DispId(123)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(123)] set; }

        [DispId(122)]
        public virtual extern double WaterDepthRef { [MethodImpl(MethodImplOptions.InternalCall), DispId(122)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(122)] set; }

        /// <summary>
        /// WaterDepthRefX and WaterDepthRefY, DispIds 118 and 119, sit with WaterDepthRef (122) as
        /// separate doubles. Each setter updates only its own member.
        /// </summary>
        [DispId(118)]
        public virtual extern double WaterDepthRefX { [MethodImpl(MethodImplOptions.InternalCall), DispId(118)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(118)] set; }

        [DispId(119)]
        public virtual extern double WaterDepthRefY { [MethodImpl(MethodImplOptions.InternalCall), DispId(119)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(119)] set; }

        /// <summary>
        /// GlobalSeabedAzimuth and GlobalSeabedSlope are plain doubles, DispIds 120 and 121. No
        /// unit or range is enforced in managed code.
        /// </summary>
        [DispId(120)]
        public virtual extern double GlobalSeabedAzimuth { [MethodImpl(MethodImplOptions.InternalCall), DispId(120)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(120)] set; }

        [DispId(121)]
        public virtual extern double GlobalSeabedSlope { [MethodImpl(MethodImplOptions.InternalCall), DispId(121)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(121)] set; }

        /// <summary>
        /// Gravity, DispId 124, is the highest DispId in the property block and can be both read
        /// and written.
        /// </summary>
        [DispId(124)]
        public virtual extern double Gravity { [MethodImpl(MethodImplOptions.InternalCall), DispId(124)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(124)] set; }

        /// <summary>
        /// The explicit implementations from here on are reachable only through an
        /// IAQWAObjectCommonHelper reference. Each one repeats the DispId of the matching public
        /// member, so a read through either route returns the same COM value.
        /// </summary>
        [DispId(51)]
        extern uint global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ID
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(51)]
            get; 
        }

        [DispId(52)]
        extern KAQWAClassID global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Class
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(52)]
            get; 
        }

        /// <summary>
        /// Unlike most of the helper members, Name, NameSuffix, Hash, UpdateType and ShowIfBetaOnly
        /// keep both a getter and a setter in this interface view.
        /// </summary>
        [DispId(1)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Name
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)]
            get; 
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            set; 
        }

        [DispId(64)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsPropagated
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(64)]
            get; 
        }

        [DispId(65)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsLinked
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(65)]
            get; 
        }

        [DispId(63)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.LinkedItemName
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(63)] [return: MarshalAs(UnmanagedType.BStr)]
            get; 
        }

        [DispId(5)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.NameSuffix
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)]
            get; 
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            set; 
        }

        [DispId(6)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Hash
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)]
            get; 
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            set; 
        }

        /// <summary>
        /// The helper view of Image has only a getter, unlike the public Image property.
        /// </summary>
        [DispId(53)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Image
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] [return: MarshalAs(UnmanagedType.BStr)]
            get; 
        }

        [DispId(54)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.SelectedImage
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] [return: MarshalAs(UnmanagedType.BStr)]
            get; 
        }

        [DispId(55)]
        extern int global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ChildrenCount
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(55)]
            get; 
        }

        [DispId(56)]
        extern int global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.PropertiesCount
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(56)]
            get; 
        }

        /// <summary>
        /// Visibility has no DispId and no IAQWAObjectCommonHelper counterpart in this class. It is
        /// a public virtual property carrying a BSTR in both directions.
        /// </summary>
        public virtual extern string Visibility { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// This shares DispId 59 with the public ButtonPress and has the same marshaling for both
        /// arguments.
        /// </summary>
        [DispId(59), MethodImpl(MethodImplOptions.InternalCall)]
        extern void global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [MarshalAs(UnmanagedType.IDispatch), In] object pDisp);

        /// <summary>
        /// UpdateType is read-write in both views and carries the KAQWAUpdateType enum as its
        /// underlying integer.
        /// </summary>
        [DispId(4)]
        extern KAQWAUpdateType global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UpdateType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            get; 
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            set; 
        }

        [DispId(7)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ShowIfBetaOnly
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            get; 
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            set; 
        }

        [DispId(60)]
        extern KAQWAIconState global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UptoDateState
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(60)]
            get; 
        }

        [DispId(61)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsAnalysisSpecific
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(61)]
            get; 
        }

        [DispId(62)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsHiddenFromTree
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(62)]
            get; 
        }

        /// <summary>
        /// ParentID has no DispId and only a getter, so managed code cannot change the parent
        /// through it.
        /// </summary>
        public virtual extern uint ParentID { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// StateCheck takes no arguments and returns nothing. Its effect is visible only through
        /// later reads of the object, such as UptoDateState, and a failure inside it surfaces as an
        /// exception.
        /// </summary>
        [DispId(130), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StateCheck();
    }
}
