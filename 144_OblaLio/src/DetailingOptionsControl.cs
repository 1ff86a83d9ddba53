/*
 * Backs an options panel for drawing and annotation detailing settings. Static arrays fix which
 * enum members each combo box offers and in what order. Generic helpers turn a combo's selected
 * index into an ExtensibleEnum value and back, using that order. Paired lookups convert line-style
 * keys to localized display text and back again. Prefix lists are built by merging fixed strings
 * with translated defaults, and a swatch painter draws the chosen color onto color-picker buttons,
 * caching the last color so an unchanged color is not redrawn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using OblaLio.Api.V21;
using OblaLio.Controls;
using OblaLio.Drawing;

using DevComponents.DotNetBar.Controls;
using System.Windows.Forms.Integration;

using Frame = OblaLio.Api.V23.Geometry.Frame;
using CosmeticSpaceType = OblaLio.Annotations.CosmeticSpaceType;

namespace OblaLio
{
	internal partial class DetailingOptionsControl : BaseOptionsPanelControl
	{
		/// <summary>
		/// All control fields declared below stay null until InitializeComponent runs, so nothing
		/// may touch them before this constructor completes.
		/// </summary>
		public DetailingOptionsControl()
		{
			InitializeComponent();
		}


        /// <summary>
        /// Each userVisible… array lists, in display order, the enum members a combo offers. Passed
        /// as possibleValues to UpdateComboBoxFromSettings or GetEnumFromComboBox, position i must
        /// match combo item i, because both helpers map values to indices purely by position.
        /// </summary>
        private static readonly TextSideConnectPointLocation[] userVisibleTextSideConnectPointLocations =
        {
            TextSideConnectPointLocation.TopLeft,
            TextSideConnectPointLocation.CenterLeft,
            TextSideConnectPointLocation.BottomLeft
        };

        /// <summary>
        /// Only two fill styles are offered. If a stored value is outside this list and the setting
        /// is not an unknown value, UpdateComboBoxFromSettings sets the combo selection to -1 (no
        /// selection).
        /// </summary>
        private static readonly LeaderTerminatorFillStyle[] userVisibleDefaultFillStyleValues =
        {
            LeaderTerminatorFillStyle.Solid,
            LeaderTerminatorFillStyle.Lines
        };

        /// <summary>
        /// OpenArrow sits at index 0, so when this array is used as possibleValues, a combo with no
        /// selection reads back as OpenArrow in GetEnumFromComboBox.
        /// </summary>
        private static readonly LeaderTerminatorShape[] userVisibleDefaultDimensionArrowShapeValue =
        {
            LeaderTerminatorShape.OpenArrow,
            LeaderTerminatorShape.ClosedArrow,
            LeaderTerminatorShape.HalfArrow
        };
        /// <summary>
        /// The order here differs from the dimension arrow list: ClosedArrow comes first, so
        /// ClosedArrow is the fallback value when nothing is selected.
        /// </summary>
        private static readonly LeaderTerminatorShape[] userVisibleDefaultDatumCalloutArrowShapeValue =
        {
            LeaderTerminatorShape.ClosedArrow,
            LeaderTerminatorShape.OpenArrow,
            LeaderTerminatorShape.OpenArrowReversed
        };

        /// <summary>
        /// Index 0, AngleCDimension, is the value GetEnumFromComboBox returns when the combo has no
        /// selection.
        /// </summary>
        private static readonly ChamferDimensionType[] userVisibleDefaultChamferDimensionStyles =
        {
            ChamferDimensionType.AngleCDimension,
            ChamferDimensionType.CAngleCrossDimension,
            ChamferDimensionType.CDimension
        };

        /// <summary>
        /// Four text formats; the combo item order must follow this array exactly for the index
        /// mapping to hold.
        /// </summary>
        private static readonly ChamferDimensionTextFormat[] userVisibleDefaultChamferDimensionTextStyles =
        {
            ChamferDimensionTextFormat.CWithSize,
            ChamferDimensionTextFormat.SizeChamferC,
            ChamferDimensionTextFormat.SizeTimesChamferC,
            ChamferDimensionTextFormat.SizeXChamferC
        };

        /// <summary>
        /// Only two styles exist here. GetCrossSectionArrowDisplayStyle returns the To text for
        /// anything that is not From.
        /// </summary>
        private static readonly CrossSectionArrowDisplayStyle[] userVisibleDefaultCrossSectionArrowDisplayStyleValues =
        {
            CrossSectionArrowDisplayStyle.From,
            CrossSectionArrowDisplayStyle.To
        };

        /// <summary>
        /// The getter returns the shared static array itself, not a copy. Readonly fixes only the
        /// reference, so a caller writing into the returned array changes it for every later
        /// caller.
        /// </summary>
        private static CrossSectionArrowDisplayStyle[] GetUserVisibleCrossSectionArrowDisplayStyleValues()
        {
            // Same instance on each call; no allocation.
            return userVisibleDefaultCrossSectionArrowDisplayStyleValues;
        }

        /// <summary>
        /// DesktopConfiguration is first and is therefore the fallback when the combo has no
        /// selection.
        /// </summary>
        private static readonly VirtualSharpRenderingType[] userVisibleVirtualSharpRenderingTypeValues =
        {
            VirtualSharpRenderingType.DesktopConfiguration,
            VirtualSharpRenderingType.AlwaysOn,
            VirtualSharpRenderingType.AlwaysOff
        };
        /// <summary>
        /// Returns the shared array; callers must treat it as read-only.
        /// </summary>
        private static VirtualSharpRenderingType[] GetUserVisibleVirtualSharpRenderingTypeValues()
        {
            return userVisibleVirtualSharpRenderingTypeValues;
        }

        /// <summary>
        /// The four sides in Top, Left, Bottom, Right order; combo items must be added in this same
        /// order.
        /// </summary>
        private static readonly CarGridDescriptionSide[] userVisibleCarGridDescriptionSideValues =
        {
            CarGridDescriptionSide.Top,
            CarGridDescriptionSide.Left,
            CarGridDescriptionSide.Bottom,
            CarGridDescriptionSide.Right
        };

        /// <summary>
        /// Returns the shared array instance; element writes by a caller would be visible
        /// everywhere.
        /// </summary>
        private static CarGridDescriptionSide[] GetUserVisibleCarGridDescriptionSideValues()
        {
            return userVisibleCarGridDescriptionSideValues;
        }

        /// <summary>
        /// Twelve slots, matching the twelve entries of userVisibleCarGridFormatValues. The inner
        /// arrays start as null; only the outer array is allocated here.
        /// </summary>
        private static readonly string[][] translatedCarGridFormats = new string[12][];

        /// <summary>
        /// Position defines the combo index. Format_11A comes before Format_10_A, so index 10 is
        /// Format_11A and index 11 is Format_10_A; reordering these entries changes which format an
        /// existing selection index means.
        /// </summary>
        private static readonly DefaultCarGridFormatOptions[] userVisibleCarGridFormatValues =
        {
            DefaultCarGridFormatOptions.Format_1_A,
            DefaultCarGridFormatOptions.Format_1_3A,
            DefaultCarGridFormatOptions.Format_2_A,
            DefaultCarGridFormatOptions.Format_3_A,
            DefaultCarGridFormatOptions.Format_4_A,
            DefaultCarGridFormatOptions.Format_5_A,
            DefaultCarGridFormatOptions.Format_6_A,
            DefaultCarGridFormatOptions.Format_7_A,
            DefaultCarGridFormatOptions.Format_8_A,
            DefaultCarGridFormatOptions.Format_9A,
            DefaultCarGridFormatOptions.Format_11A,
            DefaultCarGridFormatOptions.Format_10_A
        };

        /// <summary>
        /// Returns the shared grid-format array unchanged.
        /// </summary>
        private static DefaultCarGridFormatOptions[] GetUserVisibleYAxisCarGridFormatOptions()
        {
            return userVisibleCarGridFormatValues;
        }

        /// <summary>
        /// None comes first, so an unselected combo reads back as None when this array is the
        /// possibleValues list.
        /// </summary>
        private static readonly DatumSymbolFrame[] userVisibledatumSymbolFrameValues =
        {
            DatumSymbolFrame.None,
            DatumSymbolFrame.CircleFrame,
            DatumSymbolFrame.SquareFrame
        };

        /// <summary>
        /// Returns the shared frame array.
        /// </summary>
        private static DatumSymbolFrame[] GetUserVisibleDatumSymbolFrameValues()
        {
            return userVisibledatumSymbolFrameValues;
        }

        /// <summary>
        /// None is at index 0 and so is the no-selection fallback.
        /// </summary>
        private static readonly DatumSymbolAttachment[] userVisibledatumSymbolAttachmentValues =
        {
            DatumSymbolAttachment.None,
            DatumSymbolAttachment.Leader,
            DatumSymbolAttachment.OpenDatumLine
        };

        /// <summary>
        /// Returns the shared attachment array.
        /// </summary>
        private static DatumSymbolAttachment[] GetUserVisibleDatumSymbolAttachmentValues()
        {
            return userVisibledatumSymbolAttachmentValues;
        }

        /// <summary>
        /// Solid is at index 0 and Hatch at index 1. For example, UpdateComboBoxFromSettings with
        /// value Hatch selects combo index 1.
        /// </summary>
        private static readonly HatchFillStyle[] userVisibleHatchFillStyleValues =
        {
            HatchFillStyle.Solid,
            HatchFillStyle.Hatch
        };

        /// <summary>
        /// Returns the shared fill-style array.
        /// </summary>
        private static HatchFillStyle[] GetUserVisibleHatchFillStyleValues()
        {
            return userVisibleHatchFillStyleValues;
        }

        /// <summary>
        /// Three layouts; MultipleViewAndNote at index 0 is the fallback when the combo has no
        /// selection.
        /// </summary>
        private static readonly DefaultViewLayout[] userVisibleDefaultViewLayoutValues =
        {
            DefaultViewLayout.MultipleViewAndNote,
            DefaultViewLayout.SingleViewAndNote,
            DefaultViewLayout.SingleView
        };

        /// <summary>
        /// SingleLine is at index 0 and so is the no-selection fallback.
        /// </summary>
        private static readonly DetailViewNoteLayout[] userVisibleDetailViewNoteLayoutValues =
        {
             DetailViewNoteLayout.SingleLine,
             DetailViewNoteLayout.TwoLines,
             DetailViewNoteLayout.Hidden
        };
        /// <summary>
        /// Only Above and Below are offered, in that order.
        /// </summary>
        private static readonly DetailViewNoteBoundaryPlacement[] userVisibleDetailViewNoteBoundaryPlacementValues =
        {
            DetailViewNoteBoundaryPlacement.Above,
            DetailViewNoteBoundaryPlacement.Below
        };

        /// <summary>
        /// DIN is first, so it is returned for an unselected combo when this array is used as
        /// possibleValues.
        /// </summary>
        private static readonly WeldingSymbolStandard[] userVisibleWeldingSymbolStandardValues =
        {
            WeldingSymbolStandard.DIN,
            WeldingSymbolStandard.ISO,
            WeldingSymbolStandard.AWS_A2_4
        };

        /// <summary>
        /// ASME is first and is therefore the fallback for an unselected combo.
        /// </summary>
        private static readonly GDTStandard[] userVisibleGDTStandardValues =
        {
            GDTStandard.ASME,
            GDTStandard.ISO1101_2004,
            GDTStandard.ISO1101_2017
        };

        /// <summary>
        /// Two note-space types, with SpacePlus at index 0.
        /// </summary>
        private static readonly CosmeticSpaceType[] userVisibleDefaultNoteSpaceValues =
        {
            CosmeticSpaceType.SpacePlus,
            CosmeticSpaceType.Custom
        };

        /// <summary>
        /// Fixed prefix strings, paired position by position with
        /// userVisibleTranslatedAuxiliaryPrefixValues. GetUserVisiblePrefixes keeps all four and
        /// may then append translated entries.
        /// </summary>
        private static readonly string[] userVisibleAuxiliaryPrefixValues =
        {
            AuxiliarySectionViewNoteManager.ViewPrefix,
            AuxiliarySectionViewNoteManager.EmptyPrefixString,
            AuxiliarySectionViewNoteManager.DirectionString,
            AuxiliarySectionViewNoteManager.MinusString
        };

        /// <summary>
        /// All four entries are the same default prefix. After GetUserVisiblePrefixes skips
        /// repeats, it adds at most one extra item to the auxiliary list.
        /// </summary>
        private static readonly string[] userVisibleTranslatedAuxiliaryPrefixValues =
        {
            ViewOrSectionPositionGeometry.DefaultAuxiliaryPrefix,
            ViewOrSectionPositionGeometry.DefaultAuxiliaryPrefix,
            ViewOrSectionPositionGeometry.DefaultAuxiliaryPrefix,
            ViewOrSectionPositionGeometry.DefaultAuxiliaryPrefix
        };

        /// <summary>
        /// Holds the same four fixed strings as the auxiliary list; each gets its own translated
        /// partner array.
        /// </summary>
        private static readonly string[] userVisibleProjectedPrefixValues =
        {
            AuxiliarySectionViewNoteManager.ViewPrefix,
            AuxiliarySectionViewNoteManager.EmptyPrefixString,
            AuxiliarySectionViewNoteManager.DirectionString,
            AuxiliarySectionViewNoteManager.MinusString
        };

        /// <summary>
        /// Four copies of the projected default prefix, so merging adds at most one new entry.
        /// </summary>
        private static readonly string[] userVisibleTranslatedProjectedPrefixValues =
        {
            ViewOrSectionPositionGeometry.DefaultProjectedPrefix,
            ViewOrSectionPositionGeometry.DefaultProjectedPrefix,
            ViewOrSectionPositionGeometry.DefaultProjectedPrefix,
            ViewOrSectionPositionGeometry.DefaultProjectedPrefix
        };

        /// <summary>
        /// Scale-text choices for detail view notes, paired by index with the translated array that
        /// follows.
        /// </summary>
        private static readonly string[] userVisibleDetailViewScaleTextValues =
        {
            DetailViewNoteManager.ScaleTextPlaceholder,
            DetailViewNoteManager.EmptyPrefixString,
            DetailViewNoteManager.ScaleString,
            DetailViewNoteManager.MinusString
        };

        /// <summary>
        /// Every entry is the detail default prefix, so the merged scale-text list has four or five
        /// items.
        /// </summary>
        private static readonly string[] userVisibleTranslatedDetailViewScaleTextValues =
        {
            ViewOrSectionPositionGeometry.DefaultDetailPrefix,
            ViewOrSectionPositionGeometry.DefaultDetailPrefix,
            ViewOrSectionPositionGeometry.DefaultDetailPrefix,
            ViewOrSectionPositionGeometry.DefaultDetailPrefix
        };
        /// <summary>
        /// Only two detail-text choices, so the merged list holds two or three items.
        /// </summary>
        private static readonly string[] userVisibleDetailViewDetailTextValues =
        {
            DetailViewNoteManager.DetailTextPlaceholder,
            DetailViewNoteManager.EmptyPrefixString
        };

        /// <summary>
        /// Must be at least as long as userVisibleDetailViewDetailTextValues, because
        /// GetUserVisiblePrefixes indexes both arrays with the same index.
        /// </summary>
        private static readonly string[] userVisibleTranslatedDetailViewDetailTextValues =
        {
            ViewOrSectionPositionGeometry.DefaultDetailPrefix,
            ViewOrSectionPositionGeometry.DefaultDetailPrefix
        };

        /// <summary>
        /// Section note prefix choices, paired by index with the section default prefix array
        /// below.
        /// </summary>
        private static readonly string[] userVisibleDefaultSectionNotePrefixValues =
        {
            SectionViewNoteManager.ScaleTextPlaceholder,
            SectionViewNoteManager.EmptyPrefixString,
            SectionViewNoteManager.ScaleString,
            SectionViewNoteManager.MinusString
        };

        /// <summary>
        /// Four copies of the section default prefix; merging appends it once, and only if it
        /// differs from its partner and is not already present.
        /// </summary>
        private static readonly string[] userVisibleTranslatedDefaultSectionNotePrefixValues =
        {
	        ViewOrSectionPositionGeometry.DefaultSectionPrefix,
	        ViewOrSectionPositionGeometry.DefaultSectionPrefix,
	        ViewOrSectionPositionGeometry.DefaultSectionPrefix,
	        ViewOrSectionPositionGeometry.DefaultSectionPrefix
        };

        /// <summary>
        /// Four projection choices, in First to Fourth order, with First as the fallback for an
        /// unselected combo.
        /// </summary>
        private static readonly MultiViewProjection[] userVisibleMultiViewProjectionValues =
        {
            MultiViewProjection.First,
            MultiViewProjection.Second,
            MultiViewProjection.Third,
            MultiViewProjection.Fourth
        };

        /// <summary>
        /// Line is at index 0; Arrow is at index 1.
        /// </summary>
        private static readonly ProjectionArrowStyle[] userVisibleProjectionArrowStyleValues =
        {
            ProjectionArrowStyle.Line,
            ProjectionArrowStyle.Arrow
        };

        /// <summary>
        /// Settings snapshots for the document and the sheet, kept apart from currentSettings so
        /// the values the panel started with stay distinct from the edited ones.
        /// </summary>
        private UserDetailSettings initialDocSettings;
        private UserDetailSettings initialSheetSettings;
        private bool initiallyOverridden;
        private bool canOverrideOnSheet;
        private UserDetailSettings currentSettings;
        private bool autoScaleDrawings;
        private DefaultDrawingScaleFormat defaultDrawingScaleFormatOption;
        private double defaultDrawingScale;
        private HatchFillStyle defaultHatchFillStyle;
        private bool createTotalCrossSections;
        private string defaultFontForNewWindows;
        private RenderingMode defaultGraphicsStyle;
        /// <summary>
        /// Nullable and starting at null, so a value that has not been set yet is distinguishable
        /// from an explicit false.
        /// </summary>
        private bool? preferShadedEnhanced = null;
        /// <summary>
        /// Also starts at null, separate from preferShadedEnhanced, so the starting value and the
        /// edited value can be compared.
        /// </summary>
        private bool? initialPreferShadedEnhanced = null;
        private System.Windows.Forms.Binding sheetWidthBinding;
        private System.Windows.Forms.Binding sheetHeightBinding;
        /// <summary>
        /// Cache of the color last drawn on a picker, passed by ref to SetColorButtonColor. A
        /// repeat call with the same color then returns early, without replacing the image.
        /// </summary>
        private System.Drawing.Color? previousColor;
        /// <summary>
        /// A separate cache, so each picker skips redrawing independently of the other.
        /// </summary>
        private System.Drawing.Color? previousDetailClippedEdgesColor;

        /// <summary>
        /// Container that the designer-generated code uses to hold components needing disposal.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private OblaLio.Controls.SCComboBoxEx defaultViewProjectionComboBox;
        private System.Windows.Forms.Label defaultViewLabel;
        private System.Windows.Forms.Label label1;
        private DevComponents.DotNetBar.Controls.TextBoxX sectionLineArrowSizeTextBox;
        private DevComponents.DotNetBar.Controls.TextBoxX leaderTextBoxGapTextBox;
        private System.Windows.Forms.Label label2;
        private DevComponents.DotNetBar.Controls.TextBoxX sectionLineLengthTextBox;
        private System.Windows.Forms.Label label3;
        private DevComponents.DotNetBar.Controls.TextBoxX leaderCircleSizeTextBox;
        private System.Windows.Forms.Label label4;
        private DevComponents.DotNetBar.Controls.TextBoxX leaderArrowLengthTextBox;
        private System.Windows.Forms.Label label5;
        private DevComponents.DotNetBar.Controls.TextBoxX leaderArrowWidthTextBox;
        private System.Windows.Forms.Label label6;
        private DevComponents.DotNetBar.Controls.TextBoxX defaultLeaderShoulderLengthTextBox;
        private System.Windows.Forms.Label label7;
        private OblaLio.Controls.SCComboBoxEx defaultFillStyleComboBox;
        private System.Windows.Forms.Label label8;
        private OblaLio.Controls.SCCheckBoxX enforceDimensionLineCheckBox;
        private OblaLio.Controls.SCCheckBoxX dimensionTextIsHorizontalCheckBox;
        private OblaLio.Controls.SCComboBoxEx defaultDimensionTextLocationComboBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private DevComponents.DotNetBar.Controls.TextBoxX dimensionLineExtendTextBox;
        private System.Windows.Forms.Label label12;
        private DevComponents.DotNetBar.Controls.TextBoxX extensionLineGapTextBox;
        private System.Windows.Forms.Label label11;
        private DevComponents.DotNetBar.Controls.TextBoxX extensionLineExtendTextBox;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private DevComponents.DotNetBar.ItemPanel itemPanel2;
        private DevComponents.DotNetBar.ColorPickerDropDown annotationCreationColorPickerDropDown;
        private DevComponents.DotNetBar.PanelEx viewOptionsPanelEx;
        private DevComponents.DotNetBar.PanelEx annotationOptionsPanelEx;
        private OblaLio.Controls.SCCheckBoxX overrideDisplayColorCheckBox;
        private OblaLio.Controls.SCComboBoxEx defaultGtolFontNameComboBoxItem;
        private OblaLio.Controls.SCComboBoxEx scopeComboBox;
        private System.Windows.Forms.Label label15;
        private OblaLio.Controls.SCCheckBoxX sameAsDocumentCheckBox;
        private DevComponents.DotNetBar.PanelEx defaultDetailSettingsPanel;
        private System.Windows.Forms.Button asmeDefaultButton;
        private System.Windows.Forms.Button isoDefaultButton;
        private System.Windows.Forms.Button jisDefaultButton;
        private OblaLio.Controls.SCCheckBoxX tightDimensionTextDistanceCheckBox;
        private DevComponents.DotNetBar.Controls.TextBoxX dimensionTextOffsetTextBox;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label defaultViewLayoutLabel;
        private OblaLio.Controls.SCComboBoxEx defaultViewLayoutComboBox;
        private DevComponents.DotNetBar.Controls.TextBoxX defaultTextHeightTextBox;
        private System.Windows.Forms.Label defaultTextHeightLabel;
        private System.Windows.Forms.Label detailViewNameTextHeightRatioLabel;
        private System.Windows.Forms.Label detailViewNameLayoutLabel;
        private OblaLio.Controls.SCComboBoxEx detailViewNoteLayoutComboBox;
        private DevComponents.DotNetBar.Controls.TextBoxX defaultViewNameTextHeightRatioTextbox;
        private System.Windows.Forms.Label detailViewNoteDetailTextLabel;
        private OblaLio.Controls.SCComboBoxEx detailViewNoteDetailTextComboBox;
        private System.Windows.Forms.Label detailViewNoteScaleTextLabel;
        private OblaLio.Controls.SCComboBoxEx detailViewNoteScaleTextComboBox;
        private System.Windows.Forms.Label detailViewNoteBoundaryPlacementLabel;
        private OblaLio.Controls.SCComboBoxEx detailViewNoteBoundaryPlacementComboBox;
        private DevComponents.DotNetBar.Controls.TextBoxX sectionArrowOutwardDistanceTextBox;
        private System.Windows.Forms.Label label17;
        private DevComponents.DotNetBar.Controls.TextBoxX sectionLineArrowPenetrationDistanceTextBox;
        private System.Windows.Forms.Label label19;
        private OblaLio.Controls.SCComboBoxEx sectionArrowDirectionDisplayStyleComboBox;
        private System.Windows.Forms.Label defaultSectionNameNotePrefixTextLabel;
        private OblaLio.Controls.SCComboBoxEx defaultSectionNameNotePrefixComboBox;
        private System.Windows.Forms.Label defaultThickLineWeightLabel;
        private System.Windows.Forms.Label defaultThinLineWeightLabel;
        private DevComponents.DotNetBar.Controls.TextBoxX defaultThickLineWeightTextBox;
        private DevComponents.DotNetBar.Controls.TextBoxX defaultThinLineWeightTextBox;
        private OblaLio.Controls.SCPanelEx lineStyleOptionsPanelEx;
        private System.Windows.Forms.Label label20;
        private OblaLio.Controls.SCComboBoxEx thicknessComboBox;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private OblaLio.Controls.SCComboBoxEx lineStyleComboBox;
        private System.Windows.Forms.ListBox lineStyleAssignmentListBox;
        private System.Windows.Forms.Label threadDisplayStandardLabel;
        private OblaLio.Controls.SCComboBoxEx threadDisplayStandardComboBox;
        private System.Windows.Forms.Label label23;
        private DevComponents.DotNetBar.Controls.TextBoxX centerLinesExtendTextBox;
        private System.Windows.Forms.Label label24;
        private OblaLio.Controls.SCComboBoxEx virtualSharpStyleComboBoxItem;
        private System.Windows.Forms.Label label25;
        private OblaLio.Controls.SCComboBoxEx defaultDimensionArrowShapeComboBox;
        private OblaLio.Controls.SCCheckBoxX showCommonDimLineCheckBox;
        private OblaLio.Controls.SCCheckBoxX showZeroValueCheckBox;
        private OblaLio.Controls.SCCheckBoxX rotateTextCheckBox;
        private OblaLio.Controls.SCComboBoxEx datumSymbolFrameComboBoxItem;
        private System.Windows.Forms.Label label26;
        private OblaLio.Controls.SCComboBoxEx datumSymbolAttachmentComboBoxItem;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Button cbDefaultButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private OblaLio.Controls.SCCheckBoxX useAbsoluteTrimBackCheckBox;
        private OblaLio.Controls.SCCheckBoxX useProportionTrimBackCheckBox;
        private DevComponents.DotNetBar.Controls.TextBoxX sectionLineArrowPenetrationDistanceRatioTextBox;
        private OblaLio.Controls.SCComboBoxEx threadDiameterDimensionDesignationTextOptionComboBoxItem;
        private System.Windows.Forms.Label threadDiameterDimensionDesignationTextOptionLabel;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private System.Windows.Forms.Label label18;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private DevComponents.DotNetBar.ItemPanel itemPanel3;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem4;
        private System.Windows.Forms.Label label30;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private DevComponents.DotNetBar.ButtonItem graphicsModeButtonItem;
        private DevComponents.DotNetBar.ButtonItem solidButtonItem;
        private DevComponents.DotNetBar.ButtonItem enhancedShadedButtonItem;
        private DevComponents.DotNetBar.ButtonItem wireframeButtonItem;
        private DevComponents.DotNetBar.ButtonItem hiddenLineButtonItem;
        private DevComponents.DotNetBar.ButtonItem hiddenLineRemovedButtonItem;
        private System.Windows.Forms.Panel applicationDefaultsPanel;
        private System.Windows.Forms.Panel documentOptionsPanel;
        private System.Windows.Forms.Panel applicationOptionsPanel;
        private System.Windows.Forms.Panel defaultsPanel;
        private OblaLio.Controls.SCCheckBoxX showDatumTargetLineEndPointsCheckBox;
        private OblaLio.Controls.SCComboBoxEx defaultDatumCalloutLeaderArrowShapeComboBoxItem;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label32;
        private DevComponents.DotNetBar.Controls.TextBoxX datumTargetAreaDefaultHatchAngleTextBox;
        private System.Windows.Forms.Label label31;
        private DevComponents.DotNetBar.Controls.TextBoxX datumTargetAreaHatchSpacingTextBox;
        private System.Windows.Forms.Label label29;
        private DevComponents.DotNetBar.Controls.TextBoxX datumTargetDefaultPointSizeTextBox;
        private DevComponents.DotNetBar.Controls.TextBoxX datumCalloutTextHeightRatioTextBox;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label detailClippingEdgeColorLabel;
        private DevComponents.DotNetBar.ItemPanel detailViewClippedEdgesColorItemPanel;
        private DevComponents.DotNetBar.ColorPickerDropDown detailViewClippedEdgesColorDropDown;
        private OblaLio.Controls.SCComboBoxEx weldingSymbolsStandardComboBoxItem;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label defaultMediumLineWeightLabel;
        private DevComponents.DotNetBar.Controls.TextBoxX defaultMediumLineWeightTextBox;
        private System.Windows.Forms.Label extendLabel;
        private DevComponents.DotNetBar.Controls.TextBoxX clippingEdgesExtentTextBox;
        private DevComponents.DotNetBar.Controls.TextBoxX foreshortenedSizeTextBox;
        private System.Windows.Forms.Label foreshortenedSizeLabel;
        private OblaLio.Controls.SCFontComboBoxEx defaultFontForNewWindowsComboBox;
        private System.Windows.Forms.Label defaultSectionFillStyleLabel;
        private OblaLio.Controls.SCComboBoxEx defaultSectionFillStyleComboBox;
        private OblaLio.Controls.SCComboBoxEx customScaleComboBox;
        private System.Windows.Forms.Label customScaleLabel;
        private OblaLio.Controls.SCCheckBoxX autoscaleDrawingSheetCheckBox;
        private OblaLio.Controls.SCCheckBoxX createTotalCrossSectionsCheckBox;
        private System.Windows.Forms.Label defaultArrowLengthLabel;
        private DevComponents.DotNetBar.Controls.TextBoxX defaultArrowLengthTextbox;
        private System.Windows.Forms.Label defaultAuxiliaryViewPrefixLabel;
        private OblaLio.Controls.SCComboBoxEx defaultAuxiliaryViewLabelPrefixComboBox;
        private System.Windows.Forms.Label defaultProjectedViewPrefixLabel;
        private OblaLio.Controls.SCComboBoxEx defaultProjectedViewLabelPrefixComboBox;
        private OblaLio.Controls.SCCheckBoxX showProjectedViewArrowsCheckbox;
        private OblaLio.Controls.SCCheckBoxX showAuxiliaryViewArrowsCheckbox;
        private OblaLio.Controls.SCCheckBoxX showAuxiliaryViewNotesCheckbox;
        private OblaLio.Controls.SCCheckBoxX showProjectedViewNotesCheckbox;
        private OblaLio.Controls.SCComboBoxEx defaultProjectionArrowStyleComboBox;
        private System.Windows.Forms.Label defaultViewProjectionArrowStyleLabel;
        private OblaLio.Controls.SCComboBoxEx defaultChamferDimensionTextStyleComboBox;
        private System.Windows.Forms.Label label36;
        private OblaLio.Controls.SCComboBoxEx defaultChamferDimensionStyleComboBox;
        private System.Windows.Forms.Label label35;
        private OblaLio.Controls.SCCheckBoxX hideAnnotationsBehindModelCheckBox;
        private OblaLio.Controls.SCComboBoxEx gdtStandardComboBoxItem;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private OblaLio.Controls.SCComboBoxEx defaultNoteSpaceComboBoxItem;

        /*      Creates the strings for the LineStyle drop down. If adding a new type, add the key and value 
         *      to these methods*/
        private static string GetLineStyleAssignmentText(string input)
        {
            // Checks the known keys in order, and the first match wins. A null input throws
            // NullReferenceException at the first Equals call.
            if (input.Equals(UserDetailSettings.AnnotationType))
            {
                // Text comes from Properties.Resources, so it follows the UI culture in effect
                // when this runs.
                return Properties.Resources.AnnotationType;
            }
            else if (input.Equals(UserDetailSettings.CrossSectionCutLineType))
            {
                return Properties.Resources.CrossSectionArrowType;
            }
            else if (input.Equals(UserDetailSettings.CrossHatchingType))
            {
                return Properties.Resources.CrossHatchingType;
            }
            else if (input.Equals(UserDetailSettings.CrossHatchingBorderLinesType))
            {
                return Properties.Resources.CrossHatchingBorderLinesType;
            }
            else if (input.Equals(UserDetailSettings.AreaCrossHatchingBorderLinesType))
            {
                return Properties.Resources.AreaCrossHatchingBorderLinesType;
            }
            else if (input.Equals(UserDetailSettings.DetailViewBoundaryType))
            {
                return Properties.Resources.DetailViewBoundaryType;
            }
            else if (input.Equals(UserDetailSettings.CenterLinesType))
            {
                // The key CenterLinesType maps to the resource CenterLineType.
                // GetLineStyleAssignmentKey maps that text back to CenterLinesType, so the round
                // trip returns the original key.
                return Properties.Resources.CenterLineType;
            }
            else if (input.Equals(UserDetailSettings.DetailViewClippingEdges))
            {
                return Properties.Resources.DetailViewClippingEdges;
            }
            else if (input.Equals(UserDetailSettings.CrossSectionCutLineTipsType))
            {
                return Properties.Resources.CrossSectionCutLineTipsType;
            }
            else if (input.Equals(UserDetailSettings.DatumTargetAreaBorderType))
            {
                return Properties.Resources.DatumTargetAreaBorderType;
            }
            else if (input.Equals(UserDetailSettings.DatumTargetLineType))
            {
                return Properties.Resources.DatumTargetLineType;
            }
            else if (input.Equals(UserDetailSettings.DrawingHiddenEdgesType))
            {
                // The key name ends in Type but the resource name does not; the two methods pair
                // them explicitly in both directions.
                return Properties.Resources.DrawingHiddenEdges;
            }
            else if (input.Equals(UserDetailSettings.DrawingVisibleEdgesType))
            {
                return Properties.Resources.DrawingVisibleEdges;
            }
            else if (input.Equals(UserDetailSettings.BrokenViewClippingEdgesType))
            {
                return Properties.Resources.BrokenViewClippingEdges;
            }
            else if (input.Equals(UserDetailSettings.BrokenOutSectionClippingEdgesType))
            {
                return Properties.Resources.BrokenOutSectionClippingEdges;
            }
            else if (input.Equals(UserDetailSettings.ProjectionArrowTipsType))
            {
                // Here the tips key is tested before ProjectionArrowType. In
                // GetLineStyleAssignmentKey the order is reversed.
                return Properties.Resources.ProjectionArrowTipsType;
            }
            else if (input.Equals(UserDetailSettings.ProjectionArrowType))
            {
                return Properties.Resources.ProjectionArrowType;
            }
            // An unrecognised key gives an empty string rather than an exception, so callers get
            // blank text for unknown keys.
            return string.Empty;
        }


        /*      Obtains the translation value for the given string of LineStyle options*/
        private static string GetLineStyleAssignmentKey(string input)
        {
            // Reverses GetLineStyleAssignmentText by comparing against the current resource
            // strings. Text produced under a different UI culture matches nothing and gives an
            // empty string.
            if (input.Equals(Properties.Resources.AnnotationType))
            {
                return UserDetailSettings.AnnotationType;
            }
            else if (input.Equals(Properties.Resources.CrossSectionArrowType))
            {
                return UserDetailSettings.CrossSectionCutLineType;
            }
            else if (input.Equals(Properties.Resources.CrossHatchingType))
            {
                return UserDetailSettings.CrossHatchingType;
            }
            else if (input.Equals(Properties.Resources.CrossHatchingBorderLinesType))
            {
                return UserDetailSettings.CrossHatchingBorderLinesType;
            }
            else if (input.Equals(Properties.Resources.AreaCrossHatchingBorderLinesType))
            {
                return UserDetailSettings.AreaCrossHatchingBorderLinesType;
            }
            else if (input.Equals(Properties.Resources.DetailViewBoundaryType))
            {
                return UserDetailSettings.DetailViewBoundaryType;
            }
            else if (input.Equals(Properties.Resources.CenterLineType))
            {
                return UserDetailSettings.CenterLinesType;
            }
            else if (input.Equals(Properties.Resources.DetailViewClippingEdges))
            {
                return UserDetailSettings.DetailViewClippingEdges;
            }
            else if (input.Equals(Properties.Resources.CrossSectionCutLineTipsType))
            {
                return UserDetailSettings.CrossSectionCutLineTipsType;
            }
            else if (input.Equals(Properties.Resources.DatumTargetAreaBorderType))
            {
                return UserDetailSettings.DatumTargetAreaBorderType;
            }
            else if (input.Equals(Properties.Resources.DatumTargetLineType))
            {
                return UserDetailSettings.DatumTargetLineType;
            }
            else if (input.Equals(Properties.Resources.DrawingHiddenEdges))
            {
                return UserDetailSettings.DrawingHiddenEdgesType;
            }
            else if (input.Equals(Properties.Resources.DrawingVisibleEdges))
            {
                return UserDetailSettings.DrawingVisibleEdgesType;
            }
            else if (input.Equals(Properties.Resources.BrokenViewClippingEdges))
            {
                return UserDetailSettings.BrokenViewClippingEdgesType;
            }
            else if (input.Equals(Properties.Resources.BrokenOutSectionClippingEdges))
            {
                return UserDetailSettings.BrokenOutSectionClippingEdgesType;
            }
            else if (input.Equals(Properties.Resources.ProjectionArrowType))
            {
                return UserDetailSettings.ProjectionArrowType;
            }
            else if (input.Equals(Properties.Resources.ProjectionArrowTipsType))
            {
                return UserDetailSettings.ProjectionArrowTipsType;
            }
            // Unmatched text, including the empty string, maps back to an empty key.
            return string.Empty;
        }

        private static string[] GetUserVisiblePrefixes(string[] untranslatedValues, string[] translatedValues)
        {
            // The result always starts with every untranslated value in its original order, so
            // those items keep indices 0 to n-1.
            var relabeledValues = new List<string>();
            relabeledValues.AddRange(untranslatedValues);
            // Walks the untranslated length. translatedValues must be at least that long, or
            // indexing it throws IndexOutOfRangeException.
            for (var index = 0; index < untranslatedValues.Length; index++)
            {
                // A translated value is appended only if it differs from its own partner and is
                // not already in the list. For example, fixed values A, B, C, D with translations
                // T, T, T, T give A, B, C, D, T (five items). If T equalled B, nothing would be
                // appended and four items would remain.
                if (!untranslatedValues[index].Equals(translatedValues[index]) && !relabeledValues.Contains(translatedValues[index]))
                {
                    relabeledValues.Add(translatedValues[index]);
                }
            }
            // A fresh array is built on each call, unlike the enum getters, which share a static
            // instance.
            return relabeledValues.ToArray();
        }

        private static string[] GetUserVisibleAuxiliaryViewPrefixValues()
        {
            // Merges the four auxiliary fixed prefixes with their translated partners.
            return GetUserVisiblePrefixes(userVisibleAuxiliaryPrefixValues, userVisibleTranslatedAuxiliaryPrefixValues);
        }

        private static string[] GetUserVisibleProjectedViewPrefixValues()
        {
            // Same merge, using the projected default prefix.
            return GetUserVisiblePrefixes(userVisibleProjectedPrefixValues, userVisibleTranslatedProjectedPrefixValues);
        }

        private static string[] GetUserVisibleDetailViewScaleTextValues()
        {
            // Merges the scale-text choices with the detail default prefix.
            return GetUserVisiblePrefixes(userVisibleDetailViewScaleTextValues, userVisibleTranslatedDetailViewScaleTextValues);
        }

        private static string[] GetUserVisibleDetailViewDetailTextValues()
        {
            // Two fixed values plus possibly one translated value.
            return GetUserVisiblePrefixes(userVisibleDetailViewDetailTextValues, userVisibleTranslatedDetailViewDetailTextValues);
        }

        private static string[] GetUserVisibleDefaultSectionViewNotePrefixValues()
        {
            // Section note prefixes merged with the section default prefix.
            return GetUserVisiblePrefixes(userVisibleDefaultSectionNotePrefixValues, userVisibleTranslatedDefaultSectionNotePrefixValues);
        }

        private static DetailViewNoteBoundaryPlacement[] GetUserVisibleDetailViewNoteBoundaryPlacementValues()
        {
            // Returns the shared placement array, not a copy.
            return userVisibleDetailViewNoteBoundaryPlacementValues;
        }

        private static DetailViewNoteLayout[] GetUserVisibleDetailViewNoteLayoutValues()
        {
            // Returns the shared layout array.
            return userVisibleDetailViewNoteLayoutValues;
        }

        private static DefaultViewLayout[] GetUserVisibleDefaultViewLayoutValues()
        {
            // Returns the shared default view layout array.
            return userVisibleDefaultViewLayoutValues;
        }
        /*         Obtains the translation for the Cross Section Arrow Display
         *         Style*/
        private static string GetCrossSectionArrowDisplayStyle(CrossSectionArrowDisplayStyle style)
        {
            // Only From gets its own text; every other value, including any undefined numeric
            // value, falls to the To text.
            switch (style)
            {
                case CrossSectionArrowDisplayStyle.From:
                    return Properties.Resources.CrossSectionArrowDisplayStyle_From;
                case CrossSectionArrowDisplayStyle.To:
                // The default branch shares the To case, so the switch always returns a string and
                // never throws.
                default:
                    return Properties.Resources.CrossSectionArrowDisplayStyle_To;
            }
        }

        /*         Returns all possible values of an enum, after blocking the ones included in the 
         *         params*/
        private static TEnum[] GetEnumValuesWithExclusions<TEnum>(params TEnum[] toExclude)
        {
            // The loop body runs once; its only exit is the return below.
            while (true)
            {
                // Enum.GetValues lists every declared member in the order of their underlying
                // values.
                var values = Enum.GetValues(typeof(TEnum));
                
                // The size assumes each excluded value is a distinct, declared member. A duplicate
                // exclusion makes the array too short, and a later write throws
                // IndexOutOfRangeException. An exclusion that is not declared leaves
                // default(TEnum) in the last slot.
                var returnTable = new TEnum[ values.Length - toExclude.Length ];

                var index = 0;
                for( int i = 0; i < values.Length; i++)
                {
                    // GetValue returns a boxed object, which is cast back to TEnum.
                    var value = (TEnum)values.GetValue( i );
                    var exclude = false;

                    foreach ( var item in toExclude )
                    {
                        // For enums, Equals compares type and numeric value, so members that share
                        // one underlying value are all excluded together.
                        if ( value.Equals( item ) )
                        {
                            exclude = true;
                            break;
                        }
                    }
                    if ( !exclude )
                    {
                        // index only advances for kept values, so kept values are packed from slot
                        // 0 in declaration order.
                        returnTable[index++] = value;
                    }
                }
                return returnTable;
            }
        }

        /*        Checks which value is selected from the possibleValues List for the ComboBox 
         *        being altered*/
        public static void UpdateComboBoxFromSettings<TEnum>(ComboBoxEx comboBox, ExtensibleEnum<TEnum> value, IList<TEnum> possibleValues) where TEnum : struct
        {
            // Runs once; the break at the end leaves the loop.
            while (true)
            {
                // An empty combo is left untouched, so this must be called after the combo's items
                // have been added.
                if (comboBox.Items.Count > 0)
                {
                    int itemIndex;

                    // An unknown value has no position in possibleValues, so it is shown as an
                    // extra item wrapping the value itself.
                    if (value.HasUnknownValue)
                    {
                        var typedComboBox = new ComboBoxItem<TEnum>(value);

                        // IndexOf relies on the item type's equality to find a wrapper added by an
                        // earlier call, so the same unknown value is not added twice.
                        itemIndex = comboBox.Items.IndexOf(typedComboBox);

                        if (itemIndex == -1)
                        {
                            // Add appends to the end and returns the new index. The wrapper
                            // therefore sits at or beyond possibleValues.Count, which is how
                            // GetEnumFromComboBox recognizes it.
                            itemIndex = comboBox.Items.Add(typedComboBox);
                        }
                    }
                    else
                    {
                        // Starting at -1 means a value missing from possibleValues clears the
                        // selection instead of keeping a stale one.
                        itemIndex = -1;
                        for (var i = 0; i < possibleValues.Count; i++)
                        {
                            // Each candidate is converted to ExtensibleEnum<TEnum> and compared
                            // with the stored value. Its position is then used directly as the
                            // combo index, so the combo items must follow possibleValues order.
                            if ((ExtensibleEnum<TEnum>)possibleValues[i] == value)
                            {
                                itemIndex = i;
                                break;
                            }
                        }
                    }

                    // Setting SelectedIndex may raise the combo's selection-changed event.
                    comboBox.SelectedIndex = itemIndex;
                }

                break;
            }
        }

        /* Checks which enum value is selected from the associated ComboBox */
        public static ExtensibleEnum<TEnum> GetEnumFromComboBox<TEnum>(ComboBoxEx comboBox, IList<TEnum> possibleValues) where TEnum: struct
        {
            // Runs once; every path returns.
            while (true)
            {
                // Read once, so the checks below all refer to the same index.
                var selectedIndex = comboBox.SelectedIndex;
                if (selectedIndex < 0)
                {
                    // No selection gives the first possible value. For example, with the hatch
                    // fill list it returns Solid. An empty possibleValues throws here.
                    return possibleValues[0];
                }
                // Indices past the known values can only be extra items, such as the unknown-value
                // wrapper that UpdateComboBoxFromSettings appends.
                if (selectedIndex >= possibleValues.Count)
                {
                    // For example, with two fill styles and an appended wrapper at index 2, 2 is
                    // at least Count 2, so the wrapper's Tag is returned.
                    var typedComboBox = comboBox.SelectedItem as ComboBoxItem<TEnum>;
                    if (typedComboBox == null)
                    {
                        // An extra item that is not a typed wrapper falls back to the first
                        // possible value rather than throwing.
                        return possibleValues[0];
                    }

                    return typedComboBox.Tag;
                }

                // An in-range index maps back through the same order UpdateComboBoxFromSettings
                // used, so selecting index 1 of the hatch list gives Hatch.
                return possibleValues[selectedIndex];
            }
        }

        /* Draws the given color as a swatch image on the color picker button */
        public static void SetColorButtonColor(ColorPickerDropDown colorPickerControl, ref System.Drawing.Color? previousColor, System.Drawing.Color color)
        {
            // Runs once; the early return or the final break exits.
            while (true)
            {
                // An unchanged color returns before anything is disposed, so the current image
                // stays in use.
                if (previousColor.HasValue && previousColor.Value == color)
                {
                    return;
                }

                // The picker owns the previous swatch bitmap, which is disposed before being
                // replaced so its GDI handle is released.
                if (colorPickerControl.Image != null)
                {
                    colorPickerControl.Image.Dispose();
                }

                // if system DPI is above 100% then increase button size to compensate for increased text size.
                if (ApplicationHelper.Instance.DpiScale > 1)
                {
                    // FixedSize is set only while it is still empty, so a size set elsewhere is
                    // kept, and repeat calls do not change it.
                    if (colorPickerControl.FixedSize.IsEmpty)
                    {
                        colorPickerControl.FixedSize = new Size(80, 22);
                        colorPickerControl.ImagePosition = eImagePosition.Right;
                    }
                }

                // Fixed 48 by 16 pixel swatch, whatever the DPI scale.
                var imageSize = new Size(48, 16);
                var image = new Bitmap(imageSize.Width, imageSize.Height);

                using (var g = System.Drawing.Graphics.FromImage(image))
                {
                    using (var solidBrush = new SolidBrush(color))
                    {
                        // Width and height minus one give a 47 by 15 fill starting at 0,0, leaving
                        // the last row and column for the border.
                        g.FillRectangle(solidBrush, 0, 0, imageSize.Width - 1, imageSize.Height - 1);
                        using (var pen = new Pen(System.Drawing.Color.Gray, 1.0f))
                        {
                            // DrawRectangle with size 47 by 15 covers pixels 0 to 47 and 0 to 15,
                            // so the gray outline traces the bitmap's outer edge.
                            g.DrawRectangle(pen, 0, 0, imageSize.Width - 1, imageSize.Height - 1);
                        }
                    }
                }

                // The new bitmap passes to the picker, and the next call with a different color
                // disposes it.
                colorPickerControl.Image = image;
                // The ref write updates the caller's cache field, so the next call with this color
                // returns early.
                previousColor = color;
                break;
            }
        }

        /// <summary>
        /// Static readonly rather than const, so other assemblies read the value at run time
        /// instead of copying it at compile time.
        /// </summary>
        public static readonly int MaxFormattingDecimalPlaces = 16;
	}
}
