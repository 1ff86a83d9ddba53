using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>Provides methods and properties for accessing data specific to the BeamSection AQWA tree object.</summary>
    [ComImport]
    [Guid("141ec120-0aae-40a1-be6d-b82e3bb9794c")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWABeamSection
    {
        /// <summary>Returns the ID of the object.</summary>
        [DispId(11)]
        uint ID { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>Returns the class of the object.</summary>
        [DispId(12)]
        KAQWAClassID Class { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>Gets and sets the name of the object.</summary>
        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>Returns whether this is propagated data.</summary>
        [DispId(24)]
        bool IsPropagated { [DispId(24), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>Returns whether this is linked from another item.</summary>
        [DispId(25)]
        bool IsLinked { [DispId(25), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>Returns the name of the item from which this one is linked, if any.</summary>
        [DispId(23)]
        string LinkedItemName { [DispId(23), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>Gets and sets the name suffix.</summary>
        [DispId(5)]
        string NameSuffix { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>Gets and sets the hash.</summary>
        [DispId(6)]
        string Hash { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>Gets and sets the image.</summary>
        [DispId(13)]
        string Image { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(13), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>Returns the selected image.</summary>
        [DispId(14)]
        string SelectedImage { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>Returns the number of children.</summary>
        [DispId(15)]
        int ChildrenCount { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>Performs the action associated with a button.</summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ButtonPress([In] int dispid, [In][MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        /// <summary>Gets and sets the update type.</summary>
        [DispId(4)]
        KAQWAUpdateType UpdateType { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets whether the object is shown only to beta users.</summary>
        [DispId(7)]
        bool ShowIfBetaOnly { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Returns the up-to-date state.</summary>
        [DispId(20)]
        KAQWAIconState UptoDateState { [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>Returns whether this is analysis specific.</summary>
        [DispId(21)]
        bool IsAnalysisSpecific { [DispId(21), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>Returns whether this member of the AQWA class is hidden from the tree.</summary>
        [DispId(22)]
        bool IsHiddenFromTree { [DispId(22), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>Gets the name of a parameter by disp ID.</summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);

        /// <summary>Gets the unit type by disp ID.</summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        KAQWAType get_UnitType([In] int dispid);

        /// <summary>Gets a child object.</summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);

        /// <summary>Checks the state of parameters.</summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StateCheck();

        /// <summary>Gets and sets the line type.</summary>
        [DispId(102)]
        KAQWALineType LineType { [DispId(102), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(102), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the cross section.</summary>
        [DispId(103)]
        KAQWALineGeomType CrossSection { [DispId(103), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(103), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the radius.</summary>
        [DispId(104)]
        double R { [DispId(104), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(104), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the inner radius.</summary>
        [DispId(105)]
        double Ri { [DispId(105), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(105), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the outer radius.</summary>
        [DispId(106)]
        double Ro { [DispId(106), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(106), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the breadth.</summary>
        [DispId(107)]
        double B { [DispId(107), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(107), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the height.</summary>
        [DispId(108)]
        double H { [DispId(108), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(108), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the W1.</summary>
        [DispId(109)]
        double W1 { [DispId(109), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(109), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the W2.</summary>
        [DispId(110)]
        double W2 { [DispId(110), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(110), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the W3.</summary>
        [DispId(111)]
        double W3 { [DispId(111), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(111), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the W4.</summary>
        [DispId(112)]
        double W4 { [DispId(112), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(112), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the t1.</summary>
        [DispId(113)]
        double t1 { [DispId(113), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(113), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the t2.</summary>
        [DispId(114)]
        double t2 { [DispId(114), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(114), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the t3.</summary>
        [DispId(115)]
        double t3 { [DispId(115), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(115), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the t4.</summary>
        [DispId(116)]
        double t4 { [DispId(116), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(116), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the t5.</summary>
        [DispId(117)]
        double t5 { [DispId(117), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(117), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the area.</summary>
        [DispId(118)]
        double Area { [DispId(118), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(118), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the J.</summary>
        [DispId(119)]
        double J { [DispId(119), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(119), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the Jyy.</summary>
        [DispId(120)]
        double Jyy { [DispId(120), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(120), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the Jzz.</summary>
        [DispId(121)]
        double Jzz { [DispId(121), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(121), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the density.</summary>
        [DispId(122)]
        double Density { [DispId(122), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(122), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the I.</summary>
        [DispId(123)]
        double I { [DispId(123), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(123), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the Iyy.</summary>
        [DispId(124)]
        double Iyy { [DispId(124), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(124), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the Izz.</summary>
        [DispId(125)]
        double Izz { [DispId(125), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(125), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the effective Y.</summary>
        [DispId(126)]
        double EffectiveY { [DispId(126), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(126), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the effective Z.</summary>
        [DispId(127)]
        double EffectiveZ { [DispId(127), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(127), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the displaced area.</summary>
        [DispId(128)]
        double DisplacedArea { [DispId(128), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(128), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the drag coefficient.</summary>
        [DispId(129)]
        double Cd { [DispId(129), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(129), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the drag coefficient in the Y direction.</summary>
        [DispId(130)]
        double CdY { [DispId(130), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(130), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the drag coefficient in the Z direction.</summary>
        [DispId(131)]
        double CdZ { [DispId(131), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(131), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the axial drag coefficient.</summary>
        [DispId(132)]
        double CdAxial { [DispId(132), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(132), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the added mass coefficient.</summary>
        [DispId(133)]
        double Ca { [DispId(133), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(133), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the added mass coefficient in the Y direction.</summary>
        [DispId(134)]
        double CaY { [DispId(134), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(134), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the added mass coefficient in the Z direction.</summary>
        [DispId(135)]
        double CaZ { [DispId(135), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(135), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the Cm.</summary>
        [DispId(136)]
        double Cm { [DispId(136), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(136), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the Cm in the Y direction.</summary>
        [DispId(137)]
        double CmY { [DispId(137), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(137), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the Cm in the Z direction.</summary>
        [DispId(138)]
        double CmZ { [DispId(138), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(138), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        /// <summary>Gets and sets the section name.</summary>
        [DispId(140)]
        string SectionName { [DispId(140), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(140), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
