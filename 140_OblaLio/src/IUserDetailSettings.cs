/*
 * Declares a read-only view of the drawing and annotation detailing settings. Sizes, gaps and
 * lengths are doubles, on/off choices are bools, and label texts are strings; there are also
 * colours and many style choices. Most style choices are wrapped in ExtensibleEnum<T>. The
 * limits-and-fits settings at the end instead use plain byte enums marked
 * XmlImmutableNotExtensibleEnumerationAttribute. No setter is declared here; CreateLocalCopy is
 * the only member that returns the concrete UserDetailSettings type. Equality between two settings
 * objects comes through IEquatable.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;
using PressureUnit = UnitsNet.Units.PressureUnit;
using DensityUnit = UnitsNet.Units.DensityUnit;
using OblaLio.Fonts;
using System.Drawing.Drawing2D;
using System.Security.Cryptography.X509Certificates;
using OblaLio.Xml.Serialization;
using CosmeticSpaceType = OblaLio.Annotations.CosmeticSpaceType;

namespace OblaLio
{
    public interface IUserDetailSettings : IEquatable<IUserDetailSettings>
    {
        ExtensibleEnum<MultiViewProjection> DefaultViewProjection { get; }
        ExtensibleEnum<DefaultViewLayout> DefaultViewLayout { get; }
        double SectionLineArrowSize { get; }
        double SectionLineLength { get; }
        double LeaderCircleSize { get; }
        double LeaderArrowLength { get; }
        double LeaderArrowWidth { get; }
        double DefaultLeaderShoulderLength { get; }
        double LeaderTextBoxGap { get; }
        /// <summary>
        /// LeaderTerminatorFillStyle has many aliases (Solid, Opaque and Fill all equal Filled), so
        /// a value read back may print under a different name than the one that was set.
        /// </summary>
        ExtensibleEnum<LeaderTerminatorFillStyle> DefaultFillStyle { get; }
        bool EnforceDimensionLine { get; }
        bool DimensionTextIsHorizontal { get; }
        ExtensibleEnum<TextSideConnectPointLocation> DefaultDimensionTextLocation { get; }
        bool TightDimensionTextDistance { get; }
        double DimensionTextOffset { get; }
        string DefaultGtolFontName { get; }
        /// <summary>
        /// This is OblaLio.Fonts.GdtStandard, a separate type from the GDTStandard enum used
        /// further down; the full name keeps the two apart.
        /// </summary>
        OblaLio.Fonts.GdtStandard DefaultGtolFontGdtStandard { get; }
        double ExtensionLineGap { get; }
        double ExtensionLineExtend { get; }
        double DimensionLineExtend { get; }
        /// <summary>
        /// Null is a possible value here, unlike the two clipped-edge colours after it.
        /// </summary>
        Color? AnnotationCreationColor { get; }
        Color DetailViewClippedEdgesColor { get; }
        Color BrokenViewClippedEdgesColor { get; }
        string FractionalScaleDivider { get; }
        ExtensibleEnum<ToleranceVerticalPosition> DefaultToleranceVerticalPosition { get; }
        double MinimumDefaultHatchSpacing { get; }
        double MaximumDefaultHatchSpacing { get; }
        ExtensibleEnum<DetailViewBoundaryRendering> DetailViewBoundaryRendering { get; }
        ExtensibleEnum<CrossSectionArrowsRendering> CrossSectionArrowsRendering { get; }
        string DetailViewNoteDetailText { get; }
        string DetailViewNoteScaleText { get; }
        double DefaultTextHeight { get; }
        double DetailViewNameTextHeightRatio { get; }
        ExtensibleEnum<DetailViewNoteLayout> DetailViewNoteLayout { get; }
        ExtensibleEnum<DetailViewNoteBoundaryPlacement> DetailViewNotePlacementOnBoundary { get; }
        double CrossSectionArrowOutwardDistance { get; }
        double CrossSectionArrowPenetrationDistance { get; }
        double EffectiveTrimBack { get; }
        bool IsTrimBackProportional { get; }
        /// <summary>
        /// This is a nullable bool, so callers must handle null as a third state besides true and
        /// false.
        /// </summary>
        bool? UseCrossSectionArrowPenetrationDistance { get; }
        string DefaultSectionNameNotePrefix { get; }
        double DefaultThickLineWeight { get; }
        double DefaultThinLineWeight { get; }
        double DefaultMediumLineWeight { get; }
        double DefaultDetailViewClippedEdgeExtent { get; }
        double DefaultBrokenViewClippedEdgeExtent { get; }
        double DefaultForeshortenedCenterSize { get; }
        ExtensibleEnum<ChamferDimensionType> ChamferDimensionStyle { get; }
        ExtensibleEnum<ChamferDimensionTextFormat> ChamferDimensionTextStyle { get; }
        ExtensibleEnum<ProjectionArrowStyle> ProjectionArrowsStyle { get; }
        bool ShowNotesForProjectedViews { get; }
        bool ShowNotesForAuxiliaryViews { get; }
        string ProjectedViewLabelPrefix { get; }
        string AuxiliaryViewLabelPrefix { get; }
        bool ShowProjectedViewArrows { get; }
        bool ShowAuxiliaryViewArrows { get; }
        double ProjectionArrowLength { get; }
        bool UseThickLineWeightForAreaCrossSectionBorderLines { get; }
        ExtensibleEnum<CrossSectionArrowDisplayStyle> CrossSectionArrowDirectionDisplayStyle { get; }
        /// <summary>
        /// Follows the Try pattern: the bool says whether the key was found, and the out pair is
        /// only meaningful when it is true.
        /// </summary>
        bool TryGetLineStyleAssignment(string key, out LineStyleAssignmentPair assignment);
        LineStyleAssignment[] AssignmentArray { get; }
        ExtensibleEnum<ThreadDisplayStandard> ThreadDisplayStandard { get; }
        double CenterLinesExtend { get; }
        double CentermarkCrossRadius { get; }
        ExtensibleEnum<VirtualSharpRenderingType> VirtualSharpRendering { get; }
        ExtensibleEnum<LeaderTerminatorShape> DefaultDimensionArrowShape { get; }
        bool OrdinateDimsShowZeroBaseline { get; }
        ExtensibleEnum<OrdinateDimAlignTextStyle> OrdinateDimsDimensionLineAndTextOrientation { get; }
        bool OrdinateDimsShowCommonDimensionLine { get; }
        bool OrdinateDimsRotateText { get; }
        ExtensibleEnum<DatumSymbolAttachment> DatumSymbolAttachment { get; }
        ExtensibleEnum<DatumSymbolFrame> DatumSymbolFrame { get; }
        bool ShowConstructionCurvesOffPlane { get; }
        ExtensibleEnum<ThreadDiameterDimensionDesignationTextOption> ThreadDiameterDimensionDesignationTextOption { get; }
        UserDetailSettings CreateLocalCopy();
        double DatumCalloutTextHeightRatio { get; }
        double DatumTargetPointSize { get; }
        double DatumTargetHatchSpacing { get; }
        double DatumTargetHatchAngle { get; }
        ExtensibleEnum<LeaderTerminatorShape> DatumCalloutDefaultLeaderArrowShape { get; }
        bool DatumTargetShowLineEndPoints { get; }
        ExtensibleEnum<WeldingSymbolStandard> WeldingSymbolStandard { get; }
        /// <summary>
        /// GDTStandard maps the ASME and ANSI 2009 names onto ASME (0) and the ISO1101 names onto
        /// ISO (1). ISO1101_2017 (alias ISOGPS) is 4.
        /// </summary>
        ExtensibleEnum<GDTStandard> GDTStandard { get; }
        bool HideAnnotationsBehindModel { get; }
        /// <summary>
        /// The limits-and-fits settings start here and use byte enums, not ExtensibleEnum. Each has
        /// an Undefined member at 0, except MethodOfDesignating, whose Undefined is 7 and whose
        /// zero is ToleranceClass.
        /// </summary>
        SystemOfFits SystemOfFits { get; }
        /// <summary>
        /// Hole and shaft deviations share the FundamentalDeviation type. Hole letters run H_A to
        /// H_ZC (3 to 30) and shaft letters S_a to S_zc (32 to 59).
        /// </summary>
        FundamentalDeviation HoleFundamentalDeviation { get; }
        FundamentalDeviation ShaftFundamentalDeviation { get; }
        InternationalToleranceGrade HoleInternationalToleranceGrade { get; }
        InternationalToleranceGrade ShaftInternationalToleranceGrade { get; }
        MethodOfDesignating MethodOfDesignatingTolerances { get; }
        /// <summary>
        /// CosmeticSpaceType comes from OblaLio.Annotations through the alias in the using list.
        /// </summary>
        CosmeticSpaceType DefaultNoteSpace { get; }
    }
}
