/*
 * Exposes, for one occurrence of an object-level detail-settings evaluation, the same detail
 * settings by forwarding to its Master. The constructor hands the instance and the original
 * settings to Occurrence. Original, Master and Definition re-type the base members. Almost every
 * settings property and method then reads through Master on each call, so the occurrence holds no
 * settings values of its own. The occurrence returns itself as its DetailSettings and
 * DemandSettings. UserSettings is the only property whose setter does anything, and it writes to
 * Master.
 */
#nullable disable
using System;
using System.Drawing;
using OblaLio.Modeler;
using OblaLio.Fonts;
using OblaLio.Annotations;

namespace OblaLio
{
	public abstract class ObjectDetailSettingsOcc : Occurrence, IObjectDetailSettingsOcc
	{
		/// <summary>
		/// Only a subclass can call this, since the class is abstract. The instance and original go
		/// unchanged to Occurrence, and the original must be an IObjectDetailSettings, the same
		/// interface that the Original and Master getters below cast back to.
		/// </summary>
		public ObjectDetailSettingsOcc(IInstance instance, IObjectDetailSettings original) : base(instance, original)
		{
		}
		#region IObjectDetailSettingsOcc Members

		/// <summary><inheritdoc cref="IObjectDetailSettingsOcc.Original"/></summary>
		public new IObjectDetailSettings Original
		{
			// The new modifier hides Occurrence.Original behind a narrower type. The explicit cast
			// throws InvalidCastException if the base value is some other type, and lets null
			// through.
			get { return (IObjectDetailSettings)base.Original; }
		}

		/// <summary><inheritdoc cref="IObjectDetailSettingsOcc.Master"/></summary>
		public new IObjectDetailSettings Master
		{
			// Every settings getter in this class reads through this property, so each access
			// re-reads base.Master and casts it again. A master of the wrong type therefore fails
			// here, on first use, not at construction.
			get { return (IObjectDetailSettings)base.Master; }
		}

		/// <summary><inheritdoc cref="IObjectDetailSettingsOcc.GetTargetMoniker(IEvalContext)"/></summary>
		public IMoniker<IObjectDetailSettings> GetTargetMoniker(IEvalContext sourceContext)
		{
			// Builds the moniker relative to the context the caller passes in, unlike Moniker,
			// which always uses this occurrence's own Context.
			return GetMoniker<IObjectDetailSettings>(sourceContext);
		}

		/// <summary><inheritdoc cref="IObjectDetailSettingsOcc.Moniker"/></summary>
		public IMoniker<IObjectDetailSettings> Moniker
		{
			// Computed anew from the current Context on every read; nothing is cached.
			get { return GetMoniker<IObjectDetailSettings>(Context); }
		}

		/// <summary><inheritdoc cref="IObjectDetailSettingsOcc.Definition"/></summary>
		public new IObjectDetailSettingsDef Definition
		{
			// Same narrowing cast as Original: an incompatible base definition throws
			// InvalidCastException here, and null passes through.
			get { return (IObjectDetailSettingsDef)base.Definition; }
		}

		/// <summary><inheritdoc cref="IObjectDetailSettingsOcc.Parent"/></summary>
		public new IEvaluation Parent
		{
			// The parent can be read but is fixed as far as this property is concerned.
			get { return base.Parent; }
			// Any assignment throws Occurrence.ErrorNotSupported, so the parent of this occurrence
			// cannot be changed through this setter.
			set { throw Occurrence.ErrorNotSupported; }
		}

		#endregion

		#region IUserDetailSettings properties

		/// <summary><inheritdoc cref="IUserDetailSettings.ProjectionArrowsStyle"/></summary>
		public ExtensibleEnum<ProjectionArrowStyle> ProjectionArrowsStyle
		{
			// From here to the end of the region, each member only forwards to Master and is
			// evaluated on every access. To change one of these values, change the master
			// settings, since the occurrence has no backing fields.
			get { return Master.ProjectionArrowsStyle; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.ChamferDimensionStyle"/></summary>
		public ExtensibleEnum<ChamferDimensionType> ChamferDimensionStyle
		{
			get { return Master.ChamferDimensionStyle; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.ChamferDimensionTextStyle"/></summary>
		public ExtensibleEnum<ChamferDimensionTextFormat> ChamferDimensionTextStyle
		{
			get { return Master.ChamferDimensionTextStyle; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.ShowNotesForProjectedViews"/></summary>
		public bool ShowNotesForProjectedViews
		{
			get { return Master.ShowNotesForProjectedViews; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.ShowNotesForAuxiliaryViews"/></summary>
		public bool ShowNotesForAuxiliaryViews
		{
			get { return Master.ShowNotesForAuxiliaryViews; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.ProjectedViewLabelPrefix"/></summary>
		public string ProjectedViewLabelPrefix
		{
			// Prefix strings come back exactly as Master returns them, null included; this class
			// supplies no default text.
			get { return Master.ProjectedViewLabelPrefix; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.AuxiliaryViewLabelPrefix"/></summary>
		public string AuxiliaryViewLabelPrefix
		{
			get { return Master.AuxiliaryViewLabelPrefix; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.ShowProjectedViewArrows"/></summary>
		public bool ShowProjectedViewArrows
		{
			get { return Master.ShowProjectedViewArrows; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.ShowAuxiliaryViewArrows"/></summary>
		public bool ShowAuxiliaryViewArrows
		{
			get { return Master.ShowAuxiliaryViewArrows; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.ProjectionArrowLength"/></summary>
		public double ProjectionArrowLength
		{
			// Lengths, sizes and ratios are passed on as doubles with no scaling or unit
			// conversion here, so an occurrence reports the same numbers as its master.
			get { return Master.ProjectionArrowLength; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.DatumCalloutTextHeightRatio"/></summary>
		public double DatumCalloutTextHeightRatio
		{
			get { return Master.DatumCalloutTextHeightRatio; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.DatumTargetPointSize"/></summary>
		public double DatumTargetPointSize
		{
			get { return Master.DatumTargetPointSize; }
		}
		/// <summary><inheritdoc cref="IUserDetailSettings.DatumTargetHatchSpacing"/></summary>
		public double DatumTargetHatchSpacing
		{
			get { return Master.DatumTargetHatchSpacing; }
		}
		/// <summary><inheritdoc cref="IUserDetailSettings.DatumTargetHatchAngle"/></summary>
		public double DatumTargetHatchAngle
		{
			get { return Master.DatumTargetHatchAngle; }
		}
		/// <summary><inheritdoc cref="IUserDetailSettings.DatumCalloutDefaultLeaderArrowShape"/></summary>
		public ExtensibleEnum<LeaderTerminatorShape> DatumCalloutDefaultLeaderArrowShape
		{
			// This has the same LeaderTerminatorShape type as DefaultDimensionArrowShape, but the
			// two are read from separate Master properties and can differ.
			get { return Master.DatumCalloutDefaultLeaderArrowShape; }
		}
		/// <summary><inheritdoc cref="IUserDetailSettings.DatumTargetShowLineEndPoints"/></summary>
		public bool DatumTargetShowLineEndPoints
		{
			get { return Master.DatumTargetShowLineEndPoints; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.WeldingSymbolStandard"/></summary>
		public ExtensibleEnum<WeldingSymbolStandard> WeldingSymbolStandard
		{
			get { return Master.WeldingSymbolStandard; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.GDTStandard"/></summary>
		public ExtensibleEnum<GDTStandard> GDTStandard
		{
			get { return Master.GDTStandard; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.HideAnnotationsBehindModel"/></summary>
		public bool HideAnnotationsBehindModel
		{
			get { return Master.HideAnnotationsBehindModel; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.OrdinateDimsShowZeroBaseline"/></summary>
		public bool OrdinateDimsShowZeroBaseline
		{
			get { return Master.OrdinateDimsShowZeroBaseline; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.OrdinateDimsShowCommonDimensionLine"/></summary>
		public bool OrdinateDimsShowCommonDimensionLine
		{
			get { return Master.OrdinateDimsShowCommonDimensionLine; }
		}
		/// <summary><inheritdoc cref="IUserDetailSettings.OrdinateDimsRotateText"/></summary>
		public bool OrdinateDimsRotateText
		{
			get { return Master.OrdinateDimsRotateText; }
		}
		/// <summary><inheritdoc cref="IUserDetailSettings.OrdinateDimsDimensionLineAndTextOrientation"/></summary>
		public ExtensibleEnum<OrdinateDimAlignTextStyle> OrdinateDimsDimensionLineAndTextOrientation
		{
			get { return Master.OrdinateDimsDimensionLineAndTextOrientation; }
		}
		/// <summary>
		/// This and the next two properties carry no documentation of their own. Like the rest,
		/// they only forward to Master.
		/// </summary>
		public ExtensibleEnum<DatumSymbolAttachment> DatumSymbolAttachment
		{
			get { return Master.DatumSymbolAttachment; }
		}

		public ExtensibleEnum<DatumSymbolFrame> DatumSymbolFrame
		{
			get { return Master.DatumSymbolFrame; }
		}

		public bool ShowConstructionCurvesOffPlane
		{
			get { return Master.ShowConstructionCurvesOffPlane; }
		}

		/// <summary><inheritdoc cref="IDetailSettings.DefaultFontName"/></summary>
		public string DefaultFontName
		{
			// DefaultFontName, DefaultLeaderTerminatorPosition and
			// ShoulderHandlesOffsetFactorHitRadius are documented against IDetailSettings rather
			// than IUserDetailSettings, but they forward to Master in the same way.
			get { return Master.DefaultFontName; }
		}

		/// <summary><inheritdoc cref="IDetailSettings.DefaultLeaderTerminatorPosition"/></summary>
		public LeaderTerminatorPosition DefaultLeaderTerminatorPosition
		{
			get { return Master.DefaultLeaderTerminatorPosition; }
		}

		/// <summary><inheritdoc cref="IDetailSettings.ShoulderHandlesOffsetFactorHitRadius"/></summary>
		public double ShoulderHandlesOffsetFactorHitRadius
		{
			get { return Master.ShoulderHandlesOffsetFactorHitRadius; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.SystemOfFits"/></summary>
		public SystemOfFits SystemOfFits
		{
			// The fit-system values below are single values taken from Master. Hole and shaft each
			// get their own deviation and grade, read in separate calls.
			get { return Master.SystemOfFits; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.HoleFundamentalDeviation"/></summary>
		public FundamentalDeviation HoleFundamentalDeviation
		{
			get { return Master.HoleFundamentalDeviation; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.ShaftFundamentalDeviation"/></summary>
		public FundamentalDeviation ShaftFundamentalDeviation
		{
			get { return Master.ShaftFundamentalDeviation; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.HoleInternationalToleranceGrade"/></summary>
		public InternationalToleranceGrade HoleInternationalToleranceGrade
		{
			get { return Master.HoleInternationalToleranceGrade; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.ShaftInternationalToleranceGrade"/></summary>
		public InternationalToleranceGrade ShaftInternationalToleranceGrade
		{
			get { return Master.ShaftInternationalToleranceGrade; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.MethodOfDesignatingTolerances"/></summary>
		public MethodOfDesignating MethodOfDesignatingTolerances
		{
			get { return Master.MethodOfDesignatingTolerances; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.DefaultNoteSpace"/></summary>
		public CosmeticSpaceType DefaultNoteSpace
		{
			get { return Master.DefaultNoteSpace; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.DefaultViewProjection"/></summary>
		public ExtensibleEnum<MultiViewProjection> DefaultViewProjection
		{
			get { return Master.DefaultViewProjection; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.DefaultViewLayout"/></summary>
		public ExtensibleEnum<DefaultViewLayout> DefaultViewLayout
		{
			get { return Master.DefaultViewLayout; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.SectionLineArrowSize"/></summary>
		public double SectionLineArrowSize
		{
			get { return Master.SectionLineArrowSize; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.SectionLineLength"/></summary>
		public double SectionLineLength
		{
			get { return Master.SectionLineLength; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.LeaderCircleSize"/></summary>
		public double LeaderCircleSize
		{
			get { return Master.LeaderCircleSize; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.LeaderArrowLength"/></summary>
		public double LeaderArrowLength
		{
			get { return Master.LeaderArrowLength; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.LeaderArrowWidth"/></summary>
		public double LeaderArrowWidth
		{
			get { return Master.LeaderArrowWidth; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.DefaultLeaderShoulderLength"/></summary>
		public double DefaultLeaderShoulderLength
		{
			get { return Master.DefaultLeaderShoulderLength; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.LeaderTextBoxGap"/></summary>
		public double LeaderTextBoxGap
		{
			get { return Master.LeaderTextBoxGap; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.DefaultFillStyle"/></summary>
		public ExtensibleEnum<LeaderTerminatorFillStyle> DefaultFillStyle
		{
			get { return Master.DefaultFillStyle; }
		}
		/// <summary><inheritdoc cref="IUserDetailSettings.EnforceDimensionLine"/></summary>
		public bool EnforceDimensionLine
		{
			get { return Master.EnforceDimensionLine; }
		}
		/// <summary><inheritdoc cref="IUserDetailSettings.DimensionTextIsHorizontal"/></summary>
		public bool DimensionTextIsHorizontal
		{
			get { return Master.DimensionTextIsHorizontal; }
		}
		/// <summary><inheritdoc cref="IUserDetailSettings.DefaultDimensionTextLocation"/></summary>
		public ExtensibleEnum<TextSideConnectPointLocation> DefaultDimensionTextLocation
		{
			get { return Master.DefaultDimensionTextLocation; }
		}
		/// <summary><inheritdoc cref="IUserDetailSettings.TightDimensionTextDistance"/></summary>
		public bool TightDimensionTextDistance
		{
			get { return Master.TightDimensionTextDistance; }
		}
		/// <summary><inheritdoc cref="IUserDetailSettings.DimensionTextOffset"/></summary>
		public double DimensionTextOffset
		{
			get { return Master.DimensionTextOffset; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.DefaultGtolFontName"/></summary>
		public string DefaultGtolFontName
		{
			// The Gtol font name and its standard are two independent Master properties.
			get { return Master.DefaultGtolFontName; }
		}
		/// <summary><inheritdoc cref="IUserDetailSettings.DefaultGtolFontGdtStandard"/></summary>
		public OblaLio.Fonts.GdtStandard DefaultGtolFontGdtStandard
		{
			// The type is written out as OblaLio.Fonts.GdtStandard and is distinct from the
			// ExtensibleEnum<GDTStandard> that the GDTStandard property returns above.
			get { return Master.DefaultGtolFontGdtStandard; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.ExtensionLineGap"/></summary>
		public double ExtensionLineGap
		{
			get { return Master.ExtensionLineGap; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.ExtensionLineExtend"/></summary>
		public double ExtensionLineExtend
		{
			get { return Master.ExtensionLineExtend; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.DimensionLineExtend"/></summary>
		public double DimensionLineExtend
		{
			get { return Master.DimensionLineExtend; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.AnnotationCreationColor"/></summary>
		public System.Nullable<System.Drawing.Color> AnnotationCreationColor
		{
			// This is nullable, and a null from Master is passed on unchanged. The two
			// clipped-edge colors below are plain, non-nullable Color values.
			get { return Master.AnnotationCreationColor; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.DetailViewClippedEdgesColor"/></summary>
		public System.Drawing.Color DetailViewClippedEdgesColor
		{
			get { return Master.DetailViewClippedEdgesColor; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.BrokenViewClippedEdgesColor"/></summary>
		public System.Drawing.Color BrokenViewClippedEdgesColor
		{
			get { return Master.BrokenViewClippedEdgesColor; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.FractionalScaleDivider"/></summary>
		public string FractionalScaleDivider
		{
			get { return Master.FractionalScaleDivider; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.CreateLocalCopy"/></summary>
		public UserDetailSettings CreateLocalCopy()
		{
			// The copy is built entirely by Master, so the returned UserDetailSettings contains
			// nothing taken from the occurrence itself.
			return Master.CreateLocalCopy();
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.DefaultToleranceVerticalPosition"/></summary>
		public ExtensibleEnum<ToleranceVerticalPosition> DefaultToleranceVerticalPosition
		{
			get { return Master.DefaultToleranceVerticalPosition; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.MinimumDefaultHatchSpacing"/></summary>
		public double MinimumDefaultHatchSpacing
		{
			// The minimum and the maximum come from two separate Master calls. Any relation
			// between them is up to Master and is not checked here.
			get { return Master.MinimumDefaultHatchSpacing; }
		}
		/// <summary><inheritdoc cref="IUserDetailSettings.MaximumDefaultHatchSpacing"/></summary>
		public double MaximumDefaultHatchSpacing
		{
			get { return Master.MaximumDefaultHatchSpacing; }
		}
		/// <summary><inheritdoc cref="IUserDetailSettings.DetailViewBoundaryRendering"/></summary>
		public ExtensibleEnum<DetailViewBoundaryRendering> DetailViewBoundaryRendering
		{
			get { return Master.DetailViewBoundaryRendering; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.CrossSectionArrowsRendering"/></summary>
		public ExtensibleEnum<CrossSectionArrowsRendering> CrossSectionArrowsRendering
		{
			get { return Master.CrossSectionArrowsRendering; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.DetailViewNoteDetailText"/></summary>
		public string DetailViewNoteDetailText
		{
			get { return Master.DetailViewNoteDetailText; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.DetailViewNoteScaleText"/></summary>
		public string DetailViewNoteScaleText
		{
			get { return Master.DetailViewNoteScaleText; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.DetailViewNameTextHeightRatio"/></summary>
		public double DetailViewNameTextHeightRatio
		{
			get { return Master.DetailViewNameTextHeightRatio; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.DetailViewNoteLayout"/></summary>
		public ExtensibleEnum<DetailViewNoteLayout> DetailViewNoteLayout
		{
			get { return Master.DetailViewNoteLayout; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.DefaultTextHeight"/></summary>
		public double DefaultTextHeight
		{
			get { return Master.DefaultTextHeight; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.DefaultThickLineWeight"/></summary>
		public double DefaultThickLineWeight
		{
			// The thick, medium and thin line weights are three independent Master properties; the
			// thin one appears further down.
			get { return Master.DefaultThickLineWeight; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.DefaultMediumLineWeight"/></summary>
		public double DefaultMediumLineWeight
		{
			get { return Master.DefaultMediumLineWeight; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.DefaultDetailViewClippedEdgeExtent"/></summary>
		public double DefaultDetailViewClippedEdgeExtent
		{
			get { return Master.DefaultDetailViewClippedEdgeExtent; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.DefaultBrokenViewClippedEdgeExtent"/></summary>
		public double DefaultBrokenViewClippedEdgeExtent
		{
			get { return Master.DefaultBrokenViewClippedEdgeExtent; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.DefaultForeshortenedCenterSize"/></summary>
		public double DefaultForeshortenedCenterSize
		{
			get { return Master.DefaultForeshortenedCenterSize; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.DefaultThinLineWeight"/></summary>
		public double DefaultThinLineWeight
		{
			get { return Master.DefaultThinLineWeight; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.CenterLinesExtend"/></summary>
		public double CenterLinesExtend
		{
			get { return Master.CenterLinesExtend; }
		}
		/// <summary>
		/// This has no documentation of its own and forwards to Master just as CenterLinesExtend
		/// does.
		/// </summary>
		public double CentermarkCrossRadius
		{
			get { return Master.CentermarkCrossRadius; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.VirtualSharpRendering"/></summary>
		public ExtensibleEnum<VirtualSharpRenderingType> VirtualSharpRendering
		{
			get { return Master.VirtualSharpRendering; }
		}
		/// <summary><inheritdoc cref="IUserDetailSettings.DefaultDimensionArrowShape"/></summary>
		public ExtensibleEnum<LeaderTerminatorShape> DefaultDimensionArrowShape
		{
			get { return Master.DefaultDimensionArrowShape; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.AssignmentArray"/></summary>
		public LineStyleAssignment[] AssignmentArray
		{
			// This getter adds no copy of its own; callers get whatever array reference Master
			// returns.
			get { return Master.AssignmentArray; }
		}
		/// <summary><inheritdoc cref="IUserDetailSettings.TryGetLineStyleAssignment(string, out LineStyleAssignmentPair)"/></summary>
		public bool TryGetLineStyleAssignment(string key, out LineStyleAssignmentPair assignment)
		{
			// Both the boolean result and the out assignment come straight from Master's call, so
			// the outcome for an unknown key is whatever Master reports.
			return Master.TryGetLineStyleAssignment(key, out assignment);
		}

		/// <summary> <inheritdoc cref="IUserDetailSettings.UseThickLineWeightForAreaCrossSectionBorderLines"/></summary>
		public bool UseThickLineWeightForAreaCrossSectionBorderLines
		{
			get { return Master.UseThickLineWeightForAreaCrossSectionBorderLines; }
		}

		/// <summary> <inheritdoc cref="IUserDetailSettings.DetailViewNotePlacementOnBoundary"/></summary>
		public ExtensibleEnum<DetailViewNoteBoundaryPlacement> DetailViewNotePlacementOnBoundary
		{
			get { return Master.DetailViewNotePlacementOnBoundary; }
		}
		/// <summary> <inheritdoc cref="IUserDetailSettings.CrossSectionArrowOutwardDistance"/></summary>
		public double CrossSectionArrowOutwardDistance
		{
			get { return Master.CrossSectionArrowOutwardDistance; }
		}
		/// <summary> <inheritdoc cref="IUserDetailSettings.EffectiveTrimBack"/></summary>
		public double EffectiveTrimBack
		{
			get { return Master.EffectiveTrimBack; }
		}

		/// <summary> <inheritdoc cref="IUserDetailSettings.CrossSectionArrowPenetrationDistance"/></summary>
		public double CrossSectionArrowPenetrationDistance
		{
			get { return Master.CrossSectionArrowPenetrationDistance; }
		}
		/// <summary> <inheritdoc cref="IUserDetailSettings.IsTrimBackProportional"/></summary>
		public bool IsTrimBackProportional
		{
			get { return Master.IsTrimBackProportional; }
		}

		/// <summary> <inheritdoc cref="IUserDetailSettings.UseCrossSectionArrowPenetrationDistance"/></summary>
		public bool? UseCrossSectionArrowPenetrationDistance
		{
			// This has three states, and a null from Master is passed through, so callers must
			// handle null as well as true and false.
			get { return Master.UseCrossSectionArrowPenetrationDistance; }
		}

		/// <summary> <inheritdoc cref="IUserDetailSettings.CrossSectionArrowDirectionDisplayStyle"/></summary>
		public ExtensibleEnum<CrossSectionArrowDisplayStyle> CrossSectionArrowDirectionDisplayStyle
		{
			get { return Master.CrossSectionArrowDirectionDisplayStyle; }
		}
		/// <summary> <inheritdoc cref="IUserDetailSettings.DefaultSectionNameNotePrefix"/></summary>
		public string DefaultSectionNameNotePrefix
		{
			get { return Master.DefaultSectionNameNotePrefix; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.ThreadDisplayStandard"/></summary>
		public ExtensibleEnum<ThreadDisplayStandard> ThreadDisplayStandard
		{
			get { return Master.ThreadDisplayStandard; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.ThreadDiameterDimensionDesignationTextOption"/></summary>
		public ExtensibleEnum<ThreadDiameterDimensionDesignationTextOption> ThreadDiameterDimensionDesignationTextOption
		{
			get { return Master.ThreadDiameterDimensionDesignationTextOption; }
		}

		/// <summary><inheritdoc cref="IUserDetailSettings.Equals(IUserDetailSettings)"/></summary>
		public bool Equals(IUserDetailSettings other)
		{
			// Compares Master, not this occurrence, against other. For an occurrence a,
			// a.Equals(b) evaluates to Master.Equals(b).
			return Master.Equals(other);
		}
		#endregion
		#region IHasUserDetailSettings members
		/// <summary><inheritdoc cref="IHasDetailSettings.DetailSettings"/></summary>
		public IObjectDetailSettings DetailSettings
		{
			// Returns the occurrence itself, so callers asking for the detail settings get this
			// wrapper and keep reading through Master.
			get { return this; }
		}

		/// <summary><inheritdoc cref="IObjectDetailSettings.DemandSettings"/></summary>
		public IObjectDetailSettings DemandSettings
		{
			// This also returns the occurrence itself; nothing is created on demand.
			get { return this; }
		}
		/// <summary>
		/// An explicit implementation is needed because the public DetailSettings returns
		/// IObjectDetailSettings, and C# only lets an implicit implementation satisfy an interface
		/// property whose type matches exactly. Both forms yield the same object.
		/// </summary>
		IDetailSettings IHasDetailSettings.DetailSettings
		{
			get { return this; }
		}

		/// <summary><inheritdoc cref="IObjectDetailSettings.EffectiveSettings"/></summary>
		public IUserDetailSettings EffectiveSettings
		{
			// The effective settings are produced by Master; no state of the occurrence takes
			// part.
			get { return Master.EffectiveSettings; }
		}

		/// <summary><inheritdoc cref="IObjectDetailSettings.UserSettings"/></summary>
		public IUserDetailSettings UserSettings
		{
			get { return Master.UserSettings; }
			// This is the only setter in the class that does anything. It writes into Master, so
			// the change also shows through any other occurrence that shares the same Master
			// object.
			set { Master.UserSettings = value; }
		}
		#endregion
	}
}
