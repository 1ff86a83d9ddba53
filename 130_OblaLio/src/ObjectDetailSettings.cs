/*
 * Exposes the read-only drafting detail settings of an evaluated object by forwarding nearly every
 * property to EffectiveSettings, which by default returns the abstract UserSettings that each
 * subclass supplies. A subclass can override EffectiveSettings to redirect all of those reads at
 * once without touching the forwarding members. A few values are fixed or derived here instead:
 * the leader terminator position, the shoulder-handle hit-radius factor, and the default font,
 * which is computed from the effective Gtol font name. Monikers and the typed Definition come from
 * the Evaluation base, using the context and definition given to the constructor.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using OblaLio.Annotations;

namespace OblaLio
{
    /// <summary>
    ///  Base class for the read only detail settings of an object
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This is unfortunate. This really should be broken up.")]
    public abstract class ObjectDetailSettings : Evaluation, IObjectDetailSettings
    {
        /// <summary>
        /// Both accessors are abstract, so each subclass decides where the settings live; with the
        /// default EffectiveSettings, replacing this object changes every forwarded value on its
        /// next read, since nothing here caches them.
        /// </summary>
        public abstract IUserDetailSettings UserSettings { get; set; }

        /// <summary>
        /// Only subclasses or code in the same assembly can construct this; the def passed on to
        /// Evaluation is what Definition later casts back to IObjectDetailSettingsDef.
        /// </summary>
        protected internal ObjectDetailSettings(IEvalContext context, IObjectDetailSettingsDef def) : base(context, def)
        {
        }

        /// <summary>
        /// Differs from Moniker only in the context handed to the base GetMoniker: the caller's
        /// sourceContext instead of this object's own Context.
        /// </summary>
        public IMoniker<IObjectDetailSettings> GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<IObjectDetailSettings>(sourceContext);
        }

        public IMoniker<IObjectDetailSettings> Moniker
        {
            // Built on every access from the current Context; no moniker is stored.
            get { return base.GetMoniker<IObjectDetailSettings>(Context); }
        }

        public IObjectDetailSettingsDef Definition
        {
            // The cast holds while base.Definition returns the def given to the constructor; any
            // other type would throw InvalidCastException here.
            get { return (IObjectDetailSettingsDef)base.Definition; }
        }

        /// <summary>
        /// Single redirection point for all forwarding getters below. The default returns
        /// UserSettings, so if UserSettings is null, every forwarded getter throws
        /// NullReferenceException.
        /// </summary>
        public virtual IUserDetailSettings EffectiveSettings => UserSettings;

        /// <summary>
        /// The comparison itself lives in the static UserDetailSettings.Equals; this object is
        /// passed as the first argument, so it is compared as an IUserDetailSettings like any other
        /// settings object.
        /// </summary>
        public bool Equals(IUserDetailSettings other) => UserDetailSettings.Equals(this, other);
        /// <summary>
        /// Not forwarded: derived from DefaultGtolFontName through DetailSettingsHelper, so a
        /// change to the effective Gtol font name also changes this value.
        /// </summary>
        public string DefaultFontName => DetailSettingsHelper.DefaultFontFromDefaultGtolFont(DefaultGtolFontName);
        /// <summary>
        /// Fixed value: Automatic is returned whatever the effective settings hold.
        /// </summary>
        public LeaderTerminatorPosition DefaultLeaderTerminatorPosition => LeaderTerminatorPosition.Automatic;
        /// <summary>
        /// Fixed at 1 and not read from the effective settings.
        /// </summary>
        public double ShoulderHandlesOffsetFactorHitRadius => 1;
        /// <summary>
        /// From here on, each getter re-reads EffectiveSettings on every call, so values always
        /// reflect the current source and no snapshot is kept.
        /// </summary>
        public ExtensibleEnum<ProjectionArrowStyle> ProjectionArrowsStyle => EffectiveSettings.ProjectionArrowsStyle;
        public ExtensibleEnum<ChamferDimensionType> ChamferDimensionStyle => EffectiveSettings.ChamferDimensionStyle;
        public ExtensibleEnum<ChamferDimensionTextFormat> ChamferDimensionTextStyle => EffectiveSettings.ChamferDimensionTextStyle;
        public bool ShowNotesForProjectedViews => EffectiveSettings.ShowNotesForProjectedViews;
        public bool ShowNotesForAuxiliaryViews => EffectiveSettings.ShowNotesForAuxiliaryViews;
        public string ProjectedViewLabelPrefix => EffectiveSettings.ProjectedViewLabelPrefix;
        public string AuxiliaryViewLabelPrefix => EffectiveSettings.AuxiliaryViewLabelPrefix;
        public bool ShowProjectedViewArrows => EffectiveSettings.ShowProjectedViewArrows;
        public bool ShowAuxiliaryViewArrows => EffectiveSettings.ShowAuxiliaryViewArrows;

        public double ProjectionArrowLength => EffectiveSettings.ProjectionArrowLength;

        public ExtensibleEnum<MultiViewProjection> DefaultViewProjection => EffectiveSettings.DefaultViewProjection;
        public ExtensibleEnum<DefaultViewLayout> DefaultViewLayout => EffectiveSettings.DefaultViewLayout;
        public double SectionLineArrowSize => EffectiveSettings.SectionLineArrowSize;
        public double SectionLineLength => EffectiveSettings.SectionLineLength;
        public double LeaderCircleSize => EffectiveSettings.LeaderCircleSize;
        public double LeaderArrowLength => EffectiveSettings.LeaderArrowLength;
        public double LeaderArrowWidth => EffectiveSettings.LeaderArrowWidth;
        public double DefaultLeaderShoulderLength => EffectiveSettings.DefaultLeaderShoulderLength;
        public double LeaderTextBoxGap => EffectiveSettings.LeaderTextBoxGap;
        public ExtensibleEnum<LeaderTerminatorFillStyle> DefaultFillStyle => EffectiveSettings.DefaultFillStyle;
        public bool EnforceDimensionLine => EffectiveSettings.EnforceDimensionLine;
        public bool DimensionTextIsHorizontal => EffectiveSettings.DimensionTextIsHorizontal;

        public ExtensibleEnum<TextSideConnectPointLocation> DefaultDimensionTextLocation => EffectiveSettings.DefaultDimensionTextLocation;
        public bool TightDimensionTextDistance => EffectiveSettings.TightDimensionTextDistance;
        public double DimensionTextOffset => EffectiveSettings.DimensionTextOffset;
        public string DefaultGtolFontName => EffectiveSettings.DefaultGtolFontName;
        public Fonts.GdtStandard DefaultGtolFontGdtStandard => EffectiveSettings.DefaultGtolFontGdtStandard;
        public double ExtensionLineGap => EffectiveSettings.ExtensionLineGap;
        public double ExtensionLineExtend => EffectiveSettings.ExtensionLineExtend;
        public double DimensionLineExtend => EffectiveSettings.DimensionLineExtend;
        /// <summary>
        /// Kept nullable, so a missing creation color reaches callers as null rather than as a
        /// default color.
        /// </summary>
        public System.Drawing.Color? AnnotationCreationColor => EffectiveSettings.AnnotationCreationColor;
        public System.Drawing.Color DetailViewClippedEdgesColor => EffectiveSettings.DetailViewClippedEdgesColor;
        public System.Drawing.Color BrokenViewClippedEdgesColor => EffectiveSettings.BrokenViewClippedEdgesColor;
        public  string FractionalScaleDivider => EffectiveSettings.FractionalScaleDivider;
        public ExtensibleEnum<DetailViewBoundaryRendering> DetailViewBoundaryRendering => EffectiveSettings.DetailViewBoundaryRendering;
        public ExtensibleEnum<CrossSectionArrowsRendering> CrossSectionArrowsRendering => EffectiveSettings.CrossSectionArrowsRendering;
        public string DetailViewNoteDetailText => EffectiveSettings.DetailViewNoteDetailText;
        public string DetailViewNoteScaleText => EffectiveSettings.DetailViewNoteScaleText;
        public double DetailViewNameTextHeightRatio => EffectiveSettings.DetailViewNameTextHeightRatio;
        public ExtensibleEnum<DetailViewNoteLayout> DetailViewNoteLayout => EffectiveSettings.DetailViewNoteLayout;
        public double DefaultTextHeight => EffectiveSettings.DefaultTextHeight;
        public ExtensibleEnum<DetailViewNoteBoundaryPlacement> DetailViewNotePlacementOnBoundary => EffectiveSettings.DetailViewNotePlacementOnBoundary;
        public double CrossSectionArrowOutwardDistance => EffectiveSettings.CrossSectionArrowOutwardDistance;
        public double EffectiveTrimBack => EffectiveSettings.EffectiveTrimBack;
        public double CrossSectionArrowPenetrationDistance => EffectiveSettings.CrossSectionArrowPenetrationDistance;
        /// <summary>
        /// The null state passes through unchanged rather than collapsing to false, so callers have
        /// to handle three cases.
        /// </summary>
        public bool? UseCrossSectionArrowPenetrationDistance => EffectiveSettings.UseCrossSectionArrowPenetrationDistance;
        public bool IsTrimBackProportional => EffectiveSettings.IsTrimBackProportional;
        public ExtensibleEnum<CrossSectionArrowDisplayStyle> CrossSectionArrowDirectionDisplayStyle => EffectiveSettings.CrossSectionArrowDirectionDisplayStyle;
        public string DefaultSectionNameNotePrefix => EffectiveSettings.DefaultSectionNameNotePrefix;
        public bool ShowConstructionCurvesOffPlane => EffectiveSettings.ShowConstructionCurvesOffPlane;

        /// <summary>
        /// Copies from EffectiveSettings, not UserSettings, so an overriding EffectiveSettings is
        /// what the copy is taken from. The new object is returned to the caller and is not
        /// assigned back to UserSettings, so this instance is unchanged. The method is virtual, so
        /// a subclass can build the copy differently.
        /// </summary>
        public virtual UserDetailSettings CreateLocalCopy()
        {
            return new UserDetailSettings(EffectiveSettings);
        }

        public ExtensibleEnum<ToleranceVerticalPosition> DefaultToleranceVerticalPosition =>
            EffectiveSettings.DefaultToleranceVerticalPosition;

        /// <summary>
        /// The minimum and maximum hatch spacings are forwarded separately; no check that the
        /// minimum is at most the maximum is made at this level.
        /// </summary>
        public double MinimumDefaultHatchSpacing => EffectiveSettings.MinimumDefaultHatchSpacing;
        public double MaximumDefaultHatchSpacing => EffectiveSettings.MaximumDefaultHatchSpacing;
        public double DefaultThickLineWeight => EffectiveSettings.DefaultThickLineWeight;
        public double DefaultMediumLineWeight => EffectiveSettings.DefaultMediumLineWeight;
        public double DefaultDetailViewClippedEdgeExtent => EffectiveSettings.DefaultDetailViewClippedEdgeExtent;
        public double DefaultBrokenViewClippedEdgeExtent => EffectiveSettings.DefaultBrokenViewClippedEdgeExtent;
        public double DefaultForeshortenedCenterSize => EffectiveSettings.DefaultForeshortenedCenterSize;
        public double DefaultThinLineWeight => EffectiveSettings.DefaultThinLineWeight;
        public double CenterLinesExtend => EffectiveSettings.CenterLinesExtend;
        public double CentermarkCrossRadius => EffectiveSettings.CentermarkCrossRadius;

        public ExtensibleEnum<VirtualSharpRenderingType> VirtualSharpRendering =>
            EffectiveSettings.VirtualSharpRendering;

        public ExtensibleEnum<ThreadDisplayStandard> ThreadDisplayStandard => EffectiveSettings.ThreadDisplayStandard;
        public ExtensibleEnum<LeaderTerminatorShape> DefaultDimensionArrowShape => EffectiveSettings.DefaultDimensionArrowShape;
        public bool OrdinateDimsShowZeroBaseline => EffectiveSettings.OrdinateDimsShowZeroBaseline;
        public ExtensibleEnum<OrdinateDimAlignTextStyle> OrdinateDimsDimensionLineAndTextOrientation => EffectiveSettings.OrdinateDimsDimensionLineAndTextOrientation;
        public ExtensibleEnum<DatumSymbolAttachment> DatumSymbolAttachment => EffectiveSettings.DatumSymbolAttachment;
        public ExtensibleEnum<DatumSymbolFrame> DatumSymbolFrame => EffectiveSettings.DatumSymbolFrame;
        public bool OrdinateDimsShowCommonDimensionLine => EffectiveSettings.OrdinateDimsShowCommonDimensionLine;
        public bool OrdinateDimsRotateText => EffectiveSettings.OrdinateDimsRotateText;
        /// <summary>
        /// The effective settings fill the out value and decide the result; this wrapper adds no
        /// fallback for a missing key.
        /// </summary>
        public  bool TryGetLineStyleAssignment(string key, out LineStyleAssignmentPair assignment) => EffectiveSettings.TryGetLineStyleAssignment(key, out assignment);
        /// <summary>
        /// Returns the same array reference the effective settings return; no copy is made at this
        /// level.
        /// </summary>
        public LineStyleAssignment[] AssignmentArray => EffectiveSettings.AssignmentArray;
        public bool UseThickLineWeightForAreaCrossSectionBorderLines => EffectiveSettings.UseThickLineWeightForAreaCrossSectionBorderLines;

        public ExtensibleEnum<ThreadDiameterDimensionDesignationTextOption>
            ThreadDiameterDimensionDesignationTextOption =>
            EffectiveSettings.ThreadDiameterDimensionDesignationTextOption;

        public double DatumCalloutTextHeightRatio => EffectiveSettings.DatumCalloutTextHeightRatio;
        public double DatumTargetPointSize => EffectiveSettings.DatumTargetPointSize;
        public double DatumTargetHatchSpacing => EffectiveSettings.DatumTargetHatchSpacing;
        public double DatumTargetHatchAngle => EffectiveSettings.DatumTargetHatchAngle;
        public ExtensibleEnum<LeaderTerminatorShape> DatumCalloutDefaultLeaderArrowShape =>
            EffectiveSettings.DatumCalloutDefaultLeaderArrowShape;

        public bool DatumTargetShowLineEndPoints => EffectiveSettings.DatumTargetShowLineEndPoints;
        public ExtensibleEnum<WeldingSymbolStandard> WeldingSymbolStandard => EffectiveSettings.WeldingSymbolStandard;

        /// <summary>
        /// Forwarded like the other enum-valued settings, so an override of EffectiveSettings
        /// changes the standard reported here too.
        /// </summary>
        public ExtensibleEnum<GDTStandard> GDTStandard => EffectiveSettings.GDTStandard;

        public bool HideAnnotationsBehindModel => EffectiveSettings.HideAnnotationsBehindModel;
        public SystemOfFits SystemOfFits => EffectiveSettings.SystemOfFits;
        public FundamentalDeviation HoleFundamentalDeviation => EffectiveSettings.HoleFundamentalDeviation;
        public FundamentalDeviation ShaftFundamentalDeviation => EffectiveSettings.ShaftFundamentalDeviation;
        public InternationalToleranceGrade HoleInternationalToleranceGrade => EffectiveSettings.HoleInternationalToleranceGrade;
        public InternationalToleranceGrade ShaftInternationalToleranceGrade => EffectiveSettings.ShaftInternationalToleranceGrade;
        public MethodOfDesignating MethodOfDesignatingTolerances => EffectiveSettings.MethodOfDesignatingTolerances;
        public CosmeticSpaceType DefaultNoteSpace => EffectiveSettings.DefaultNoteSpace;

        /// <summary>
        /// Returns this forwarding object itself, not EffectiveSettings, so callers keep going
        /// through any EffectiveSettings override and the fixed values above.
        /// </summary>
        public IObjectDetailSettings DetailSettings => this;

        /// <summary>
        /// An explicit implementation is needed because the interface member is typed
        /// IDetailSettings while the public property returns the narrower IObjectDetailSettings;
        /// both return this.
        /// </summary>
        IDetailSettings IHasDetailSettings.DetailSettings => this;

        /// <summary>
        /// Also returns this; there is no separate object for demand-side reads.
        /// </summary>
        public IObjectDetailSettings DemandSettings => this;
    }
}
