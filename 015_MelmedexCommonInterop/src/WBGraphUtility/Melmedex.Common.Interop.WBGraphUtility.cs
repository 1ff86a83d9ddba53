#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBGraphUtility
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The GUID is the interface identifier passed to QueryInterface when a native object is cast
    /// to this type. If it changes, the cast fails with InvalidCastException even when every member
    /// still matches. Because the interface is dual, it derives from IDispatch, so the first
    /// declared member comes after the seven IUnknown and IDispatch slots and each later member
    /// takes the next slot in declaration order.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("91BD8FA3-03A4-4F02-9050-A469725FADBF")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IWBGraphClickEventArgs
    {
        
        /// <summary>
        /// An InternalCall getter on an imported interface has no managed body. The runtime calls
        /// the matching native slot, turns a failing HRESULT into an exception and returns the out
        /// value as the property result. Moving, removing or inserting any property shifts every
        /// later slot, and the call then goes to the wrong native method without any warning.
        /// </summary>
        int X
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        int Y
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        int ID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        int BlockID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        int Index
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Code is a bare int here and nothing in this interface ties it to an enum, so a handler
        /// decides for itself how to interpret it.
        /// </summary>
        int Code
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// The two counts are read through two separate native calls, in slots that follow declaration
    /// order: CntSelected first, then CntSelectedBefore.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("1D9E23FA-726C-4F9D-B844-284993B074F4")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IWBGraphDiagramChangeEventArgs
    {
        
        int CntSelected
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        int CntSelectedBefore
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// Both positions are doubles read straight from the native getters, with no conversion on the
    /// managed side.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("7929BAD2-45DE-43A8-BAF0-56F4856F96EB")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IWBGraphFrameEventArgs
    {
        
        double OldPos
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        double NewPos
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    [System.Runtime.InteropServices.GuidAttribute("E7555C09-FE99-42E1-83AB-4A6181475261")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IWBGraphKeyDownEventArgs
    {
        
        /// <summary>
        /// KeyData and ShiftControlAltStatus come back as raw ints. This interface does no mapping
        /// to managed key enums, so any conversion happens in the handler.
        /// </summary>
        int KeyData
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        int ShiftControlAltStatus
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A bool on a COM interface is marshaled by default as a two-byte VARIANT_BOOL and
        /// converted to a managed bool on return. This differs from the four-byte Win32 BOOL used
        /// by default in platform invoke.
        /// </summary>
        bool IsKeyUpEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// The values are distinct bits, so one int can hold several at once. For example, 6 is
    /// ControlHeld (2) plus AltHeld (4), and a single modifier is tested with a mask, as in (value
    /// &amp; 2) != 0. The type has no Flags attribute, so ToString on a combined value prints the
    /// number instead of the member names.
    /// </summary>
    public enum IWBGraphKeyDownEventArgs_KeyModStatus
    {
        
        eIWBGraphKeyDownEventArgs_ShiftHeld = 1,
        
        eIWBGraphKeyDownEventArgs_ControlHeld = 2,
        
        eIWBGraphKeyDownEventArgs_AltHeld = 4,
    }

    /// <summary>
    /// This interface has ten read-only members, in slot order Code, ID, AuxCode, ID1, ID2 and then
    /// Value1 to Value5. The ints and doubles arrive as the native getters return them.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("3B410D73-C676-44A5-B9C9-8FE558CC6171")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IWBGraphMarkerEventArgs
    {
        
        int Code
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        int ID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        int AuxCode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        int ID1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        int ID2
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        double Value1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        double Value2
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        double Value3
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        double Value4
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        double Value5
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// The payload is a single member that hands back another COM interface, not a plain value.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("6E61C9CF-79E5-4FA4-B5F7-F12F7FC1F99E")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IWBGraphNeedTransformEventArgs
    {
        
        /// <summary>
        /// Marshaling as an interface makes the runtime wrap the returned native pointer in a
        /// runtime callable wrapper. The result is a live COM reference, and casting it to another
        /// interface issues a new QueryInterface on the native object.
        /// </summary>
        IWBGTransformValues TransformValues
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// X, Y and Z are doubles while the three indices are ints. The interface itself places no
    /// bounds on any of them.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("BE846BE1-7F9E-40A2-8124-3643252A014C")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IWBGraphSelectEventArgs
    {
        
        /// <summary>
        /// This X is a double, whereas X on IWBGraphClickEventArgs is an int. The two interfaces
        /// are unrelated types and their members do not convert into each other.
        /// </summary>
        double X
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        double Y
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        double Z
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        int DataSetIdx
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        int DataIdx
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        int ButtonIdx
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        bool Selected
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// The string member returns a BSTR that the native side allocates.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("0BAB954B-2274-43AB-9B8C-37F229D98E8F")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IWBGraphStrideSelectItemEventArgs
    {
        
        /// <summary>
        /// The marshaler copies the returned BSTR into a managed string, so the handler keeps no
        /// link to native memory. A null BSTR comes back as null, which a handler must allow for
        /// before using the text.
        /// </summary>
        string SelectedItem
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        bool SelectedItemFlag
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// The members come in slot order: three double coordinates, two ints (Code and Color), then a
    /// BSTR text that is copied into a managed string like the other string members here.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("B328D55F-9CC5-4D83-9F21-448B16273690")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IWBGraphWaterfallAddLabelEventArgs
    {
        
        double X
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        double Y
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        double Z
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        int Code
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        int Color
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        string Text
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
    }

    /// <summary>
    /// The two bools and the two doubles are read independently, each by its own native call.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("83C1CA2A-960E-42AB-BC4E-7E03CB7646C6")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IWBGraphWaterfallChangeCustomizedBandsEventArgs
    {
        
        bool CustomizedLowerBand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        bool CustomizedUpperBand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        double LowerBandValue
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        double UpperBandValue
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// The four corner values are doubles read in the order X1, Y1, X2, Y2. The interface does not
    /// put the two points in any particular order.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("7C1699CD-7A68-4C7A-8100-F32FEE0334CC")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IWBGraphZoomDoneEventArgs
    {
        
        double X1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        double Y1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        double X2
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        double Y2
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// These enums cross the COM boundary as their underlying ints, so each explicit value must
    /// equal the native constant. Renumbering a member changes what the native side receives.
    /// </summary>
    public enum Line2DCrossHair
    {
        
        ccCrossHairLong = 0,
        
        ccCrossHairShort = 1,
    }

    /// <summary>
    /// default(Line2dSubType) is 0, which is L2DST_PointsOnly, not L2DST_NotSet. An uninitialized
    /// field or a zeroed struct therefore reads as PointsOnly, and NotSet (-1) has to be assigned
    /// explicitly.
    /// </summary>
    public enum Line2dSubType
    {
        
        L2DST_NotSet = -1,
        
        L2DST_PointsOnly = 0,
        
        L2DST_LinesOnly = 1,
        
        L2DST_LineWithPoints = 2,
    }

    /// <summary>
    /// The values are consecutive ordinals, not bits, so they cannot be combined. For example, 1 |
    /// 2 gives 3, which reads as ccRClickLines.
    /// </summary>
    public enum RightClickInfo
    {
        
        ccRClickNone = 0,
        
        ccRClickXAxis = 1,
        
        ccRClickYAxis = 2,
        
        ccRClickLines = 3,
        
        ccRClickNodes = 4,
    }

    /// <summary>
    /// cAnno2D is -1, so the zero default is cAnnoCircles. Code that relies on
    /// default(WBAnnotationType) gets circles, not the 2D type.
    /// </summary>
    public enum WBAnnotationType
    {
        
        cAnno2D = -1,
        
        cAnnoCircles = 0,
        
        cAnnoTetrahedron = 1,
        
        cAnnoCube = 2,
        
        cAnnoLabel = 3,
    }

    /// <summary>
    /// ccNoAxis is -1, so a default WBAxisType is ccXAxis. Code that needs "no axis" must set it
    /// explicitly.
    /// </summary>
    public enum WBAxisType
    {
        
        ccNoAxis = -1,
        
        ccXAxis = 0,
        
        ccYAxis = 1,
        
        ccZAxis = 2,
    }

    public enum WBBSDimType
    {
        
        ccSingleLine = 0,
        
        ccDoubleLine = 1,
        
        ccRadial = 2,
    }

    public enum WBBSEntityType
    {
        
        ccBSTitle = 0,
        
        ccBSLegend = 1,
        
        ccBSDimensions = 2,
        
        ccBSAnnotations = 3,
    }

    public enum WBBSPositionLabelHint
    {
        
        ccBSPosLabelCenter = 0,
        
        ccBSPosLabelStart = 1,
        
        ccBSPosLabelEnd = 2,
    }

    public enum WBBSSymbolType
    {
        
        ccBSBox = 0,
        
        ccBSCircle = 1,
        
        ccBSX = 2,
    }

    /// <summary>
    /// The struct uses the C# default of sequential layout, so the fields appear in native memory
    /// in declaration order. Reordering or retyping a field moves every later offset.
    /// </summary>
    public struct WBBlockInfo
    {
        
        public int Id;
        
        public int x;
        
        public int y;
        
        public int width;
        
        public int height;
        
        public uint szText;
        
        /// <summary>
        /// ByValArray with SizeConst 128 makes the text occupy 128 elements inline in the native
        /// struct instead of a pointer. In a default instance the managed array is null.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=128)]
        public char[] text;
        
        public uint szTooltipText;
        
        /// <summary>
        /// tooltipText uses the same inline 128-element layout as text and sits after szTooltipText
        /// in memory.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=128)]
        public char[] tooltipText;
    }

    /// <summary>
    /// ccPointStyleNone is -1, so the zero default of this enum is ccPointStyleCircle.
    /// </summary>
    public enum WBDatasetPointStyle
    {
        
        ccPointStyleNone = -1,
        
        ccPointStyleCircle = 0,
        
        ccPointStyleBox = 1,
        
        ccPointStyleTri = 2,
        
        ccPointStyleBoxEmpty = 3,
        
        ccPointStyleEmpty = 4,
        
        ccVertLine = 5,
        
        ccPointStyleRhomb = 6,
        
        ccPointStyleX = 7,
    }

    public enum WBDatasetStyle
    {
        
        ccNormalStyle = 0,
        
        ccLinesPairsInScatterGraph = 1,
    }

    /// <summary>
    /// This enum has a single member, which is also its zero default.
    /// </summary>
    public enum WBDiagramAttributeOptions
    {
        
        ccBlockColor = 0,
    }

    public enum WBDiagramAutoLayouts
    {
        
        ccAutoLayoutRandom = 0,
        
        ccAutoLayoutFlyDown = 1,
        
        ccAutoLayoutInterractions = 2,
    }

    public enum WBDiagramLOD
    {
        
        ccIconsLOD = 0,
        
        ccSmallLOD = 1,
        
        ccMediumLOD = 2,
        
        ccFullLOD = 3,
    }

    public enum WBDisp2dCoordType
    {
        
        ccDisp2DCoordNone = 0,
        
        ccDisp2DCoordFixed = 1,
        
        ccDisp2DCoordTrackMouse = 2,
    }

    /// <summary>
    /// The members are powers of two starting at 1, so one int can carry a combination. For
    /// example, ccEditYes | ccEditXAxis is 2 + 8 = 10. No member is 0, so a default value matches
    /// none of the names.
    /// </summary>
    public enum WBEditableStyle
    {
        
        ccEditNo = 1,
        
        ccEditYes = 2,
        
        ccEditInherit = 4,
        
        ccEditXAxis = 8,
        
        ccEditYAxis = 16,
    }

    public enum WBGUMarginType
    {
        
        ccGraphMarginOnX = 0,
        
        ccGraphMarginOnY = 1,
        
        ccGraphMarginThicmarks = 2,
    }

    /// <summary>
    /// The members run from 0 to 19 without gaps, and ccPVLast (20) equals the number of members
    /// before it. A loop from 0 to below ccPVLast therefore visits each value once. ccPVNone is the
    /// zero default.
    /// </summary>
    public enum WBGUPropertyValueType
    {
        
        ccPVNone = 0,
        
        ccPVTolerExtentXLimits = 1,
        
        ccPVTolerExtentYLimits = 2,
        
        ccPVTolerExtentZLimits = 3,
        
        ccPVUseIntegerDivisions = 4,
        
        ccPVFixedLeftMargin = 5,
        
        ccPVPolarRangeMin = 6,
        
        ccPVPolarRangeMax = 7,
        
        ccPVPolarLabelsInRadians = 8,
        
        ccPVSamplingPointsShowThicknessStrings = 9,
        
        ccPVSamplingPointsShowAngleStrings = 10,
        
        ccPVSamplingPointsShowMaterialStrings = 11,
        
        ccPVWaterfallRows = 12,
        
        ccPVWaterfallCols = 13,
        
        ccPVResetZPCRectToInit = 14,
        
        ccPVWaterfallUpperBandCustomizedEnabled = 15,
        
        ccPVWaterfallUpperBandCustomizedValue = 16,
        
        ccPVWaterfallLowerBandCustomizedEnabled = 17,
        
        ccPVWaterfallLowerBandCustomizedValue = 18,
        
        ccPVInverseSteps = 19,
        
        ccPVLast = 20,
    }

    public enum WBGUWaterfallBoundType
    {
        
        ccWaterfallLowerBand = 0,
        
        ccWaterfallUpperBand = 1,
    }

    public enum WBGZoomAxesOptions
    {
        
        ccZoomBothAxes = 0,
        
        ccZoomXAxis = 1,
        
        ccZoomYAxis = 2,
    }

    public enum WBGZoomOptions
    {
        
        ccZoomFit = 0,
        
        ccZoomMax = 1,
        
        ccZoomIn = 2,
        
        ccZoomOut = 3,
        
        ccZoomCoord = 4,
    }

    /// <summary>
    /// The values run from 0 to 17 without gaps. Casting an int outside that range to WBGraphType
    /// still compiles and produces an unnamed value, so Enum.IsDefined is the check for whether a
    /// number names a member.
    /// </summary>
    public enum WBGraphType
    {
        
        cc3dSurface = 0,
        
        cc3dFlatSurface = 1,
        
        cc3dHistogram = 2,
        
        cc2dBar = 3,
        
        cc2dLine = 4,
        
        cc2dPie = 5,
        
        cc3dRadar = 6,
        
        cc2dHorizBar = 7,
        
        cc2dColorPie = 8,
        
        cc2dPolar = 9,
        
        cc3dScatter = 10,
        
        cc2dDiagram = 11,
        
        cc2dSequencer = 12,
        
        cc2dLineMarkers = 13,
        
        cc2dBeamSection = 14,
        
        cc2dParallelCoord = 15,
        
        cc2dSamplingPoints = 16,
        
        cc3dMeshModel = 17,
    }

    public enum WBLegendAlignType
    {
        
        ccLegendOnSide = 0,
        
        ccLegendOnTop = 1,
    }

    public enum WBLineMarkersSubType
    {
        
        ccMkSolution = 0,
        
        ccMkDiscrete = 1,
        
        ccMkContinuous = 2,
        
        ccMkAnimTime = 3,
    }

    /// <summary>
    /// ccPSNone is -1, so the zero default is ccPSSolid. A default line style draws solid lines
    /// unless None is set explicitly.
    /// </summary>
    public enum WBLineStyle
    {
        
        ccPSNone = -1,
        
        ccPSSolid = 0,
        
        ccPSDash = 1,
        
        ccPSDot = 2,
        
        ccPSDashDot = 3,
        
        cc2dDashDotDot = 4,
        
        cc2dVertical = 5,
    }

    /// <summary>
    /// The codes start at 1, so an int of 0 compared against this enum matches no member.
    /// </summary>
    public enum WBMarkerEventCode
    {
        
        ccMarkerEventCreated = 1,
        
        ccMarkerEventRemoved = 2,
        
        ccMarkerEventPosChanged = 3,
        
        ccMarkerEventSegmentClicked = 4,
        
        ccMarkerEventNodeClicked = 5,
        
        ccMarkerEventNothingClicked = 6,
        
        ccMarkerEventParams = 7,
        
        ccMarkerEventChangeSelection = 8,
        
        ccMarkerEventRange = 9,
        
        ccMarkerEventStepSelectedChangeTime = 10,
        
        ccMarkerEventStepRClickOnCurve = 11,
        
        ccMarkerEventStepSelected = 12,
        
        ccMarkerEventMarkerClicked = 13,
    }

    public enum WBMarkerStyle
    {
        
        ccMarkerEmpty = 0,
        
        ccMarkerSolutionPoint = 1,
        
        ccMarkerResult = 2,
        
        ccMarkerResetManual = 3,
        
        ccMarkerResetAuto = 4,
        
        ccMarkerCursorAnim = 5,
        
        ccMarkerStepDivision = 6,
    }

    public enum WBMarkerUIMode
    {
        
        ccMarkerUINormal = 0,
        
        ccMarkerUIRange = 1,
    }

    /// <summary>
    /// The buttons are ordinals, not bits. For example, ccLeftMouseButton | ccMiddleMouseButton is
    /// 3, which reads as ccRightMouseButton, so compare for equality rather than masking.
    /// </summary>
    public enum WBMouseButtons
    {
        
        ccNoneMouseButton = 0,
        
        ccLeftMouseButton = 1,
        
        ccMiddleMouseButton = 2,
        
        ccRightMouseButton = 3,
    }

    /// <summary>
    /// Like the marker codes, these start at 1, so 0 names nothing.
    /// </summary>
    public enum WBPCEventCode
    {
        
        ccPCSliderBtnDown = 1,
        
        ccPCSliderMove = 2,
        
        ccPCAxisBtnDown = 3,
        
        ccPCDesignBtnDown = 4,
        
        ccPCPointBtnDown = 5,
        
        ccPCMouseEnter = 6,
        
        ccPCMouseLeave = 7,
        
        ccPCMouseOver = 8,
        
        ccPCTargetBtnDown = 9,
    }

    /// <summary>
    /// ccWBPAS_None does not use 0, and no member is 0. A default field of this type therefore
    /// matches none of the names, and a "none" test must compare with ccWBPAS_None itself, not with
    /// zero.
    /// </summary>
    public enum WBPointAttributeStyle
    {
        
        ccWBPAS_None = 1193046,
        
        ccWBPAS_Interpolated = 1,
        
        ccWBPAS_Extreme = 2,
        
        ccWBPAS_InterpolatedButNoPoints = 3,
        
        ccWBPAS_Gap = 4,
    }

    /// <summary>
    /// The members run from 0 to 7, so ccSetupLast (8) equals the number of members before it.
    /// </summary>
    public enum WBSetupInfo
    {
        
        ccExtendBarOnYMin = 0,
        
        ccDrawBarsSuport = 1,
        
        ccAdjustRightLabel = 2,
        
        ccIgnoreTextDuplication = 3,
        
        ccVertBarWidth = 4,
        
        ccIgnoreStepsClipping = 5,
        
        ccMaxLabelsInLegend = 6,
        
        ccModelContainsMelmedexMotionAnalysis = 7,
        
        ccSetupLast = 8,
    }

    /// <summary>
    /// ccUDGAll is 3, the bitwise union of ccUDGLines (1) and ccUDGLabels (2). Masking with 1 or 2
    /// therefore isolates each part, even though the type has no Flags attribute.
    /// </summary>
    public enum WBUDGVisibility
    {
        
        ccUDGNone = 0,
        
        ccUDGLines = 1,
        
        ccUDGLabels = 2,
        
        ccUDGAll = 3,
    }
}
#pragma warning restore 1591
