/*
 * Keeps the deviation-analysis options of this panel in step with three places: the panel's own
 * fields, its DotNetBar controls, and the AnalysisDeviationData of the active window's deviation
 * tool. The DeviationData property finds that data and returns null whenever no deviation tool is
 * active. So the On... setters first update panel state or controls, and only when data exists do
 * they write to it and redraw the tool scenes. UpdateDeviationControls runs the other way: it
 * applies the data's sampling mode, lets UpdateLength derive length or percentage from the source
 * diameter, then fills the tolerance, min/max, sliders and color swatches. The while (true) …
 * break loops run exactly once and serve as blocks with early exits.
 */
using System;
using Microsoft.Win32;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevComponents.DotNetBar;

namespace OblaLio.UserInterface
{
    public partial class AnalysisToolsOptionsPanel : BaseToolOptionsPanel, IAnalysisDeviationOptions, IAnalysisOptions, IAnalysisFaceCurvatureOptions, IAnalysisEdgeCurvatureOptions, IAnalysisGridOptions, IAnalysisDraftOptions, IAnalysisNormalOptions, IAnalysisDihedralOptions, IAnalysisReflectionOptions
    {
        /// <summary>
        /// InitializeComponent has to run first, because InitializeDeviationOptions and the update
        /// methods dereference the control fields declared below.
        /// </summary>
        public AnalysisToolsOptionsPanel()
        {
            InitializeComponent();
        }

        #region deviationOneOption

        /// <summary>
        /// Control fields of the panel. Of these, only the deviation items (check boxes, text
        /// boxes, sliders, color pickers and the swap button) are read or written by the methods
        /// here.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private AnalysisExplorerBar explorerBar1;
        private ExplorerBarGroupItem analysisNormalGroupItem;
        private ItemContainer itemContainer1;
        private ItemContainer itemContainer2;
        private CheckBoxItem arrowCheckBoxItem;
        private CheckBoxItem colorCheckBoxItem;
        private ItemContainer itemContainer4;
        private ExplorerBarGroupItem analysisCurvatureGroupItem;
        private ExplorerBarGroupItem analysisDihedralGroupItem;
        private AnalysisHeaderLabelItem labelItem1;
        private AnalysisHeaderLabelItem labelItem2;
        private SliderItem edgeCurvatureScaleSliderItem;
        private AnalysisHeaderLabelItem labelItem3;
        private SliderItem edgeDihedralScaleSliderItem;
        private ItemContainer itemContainer7;
        private LabelItem frontLabelItem;
        private ColorPickerDropDownEx frontColorPickerDropDown;
        private ItemContainer itemContainer8;
        private LabelItem backLabelItem;
        private ColorPickerDropDownEx backColorPickerDropDown;
        private DevComponents.DotNetBar.LabelItem labelItem4;
        private DevComponents.DotNetBar.ExplorerBarGroupItem analysisDraftGroupItem;
        private AnalysisHeaderLabelItem labelItem5;
        private DevComponents.DotNetBar.ItemContainer itemContainer3;
        private DevComponents.DotNetBar.LabelItem labelItem6;
        private DevComponents.DotNetBar.ItemContainer itemContainer5;
        private AnalysisHeaderLabelItem labelItem7;
        private DevComponents.DotNetBar.ItemContainer itemContainer6;
        private AnalysisHeaderLabelItem labelItem8;
        private DevComponents.DotNetBar.LabelItem labelItem9;
        private DevComponents.DotNetBar.ItemContainer itemContainer10;
        private DevComponents.DotNetBar.CheckBoxItem directionOneCheckBoxItem;
        private DevComponents.DotNetBar.CheckBoxItem directionBothCheckBoxItem;
        private DevComponents.DotNetBar.LabelItem labelItem10;
        private DevComponents.DotNetBar.ItemContainer itemContainer11;
        private DevComponents.DotNetBar.TextBoxItem directionAngleTextBoxItem;
        private DevComponents.DotNetBar.ItemContainer itemContainer12;
        private DevComponents.DotNetBar.LabelItem labelItem11;
        private DevComponents.DotNetBar.SliderItem directionAngleSliderItem;
        private DevComponents.DotNetBar.LabelItem labelItem12;
        private DevComponents.DotNetBar.LabelItem labelItem13;
        private DevComponents.DotNetBar.ItemContainer itemContainer13;
        private DevComponents.DotNetBar.ItemContainer itemContainer14;
        private DevComponents.DotNetBar.LabelItem labelItem14;
        private ColorPickerDropDownEx draftPositiveColorPickerDropDown;
        private DevComponents.DotNetBar.ItemContainer itemContainer15;
        private DevComponents.DotNetBar.LabelItem labelItem15;
        private ColorPickerDropDownEx draftNegativeColorPickerDropDown;
        private DevComponents.DotNetBar.SliderItem colorTransitionSliderItem;
        private DevComponents.DotNetBar.ItemContainer itemContainer17;
        private DevComponents.DotNetBar.ItemContainer itemContainer18;
        private DevComponents.DotNetBar.ItemContainer itemContainer19;
        private DevComponents.DotNetBar.LabelItem labelItem22;
        private ColorPickerDropDownEx edgeCurvatureColorPickerDropDown;
        private DevComponents.DotNetBar.ItemContainer itemContainer20;
        private DevComponents.DotNetBar.LabelItem labelItem21;
        private DevComponents.DotNetBar.LabelItem labelItem19;
        private ColorPickerDropDownEx edgeDihedralColorPickerDropDown;
        private DevComponents.DotNetBar.LabelItem labelItem20;
        private DevComponents.DotNetBar.ExplorerBarGroupItem analysisUVGridGroupItem;
        private ExplorerBarGroupItem analysisReflectionGroupItem;
        private AnalysisHeaderLabelItem labelItem23;
        private ItemContainer itemContainer21;
        private LabelItem labelItem24;
        private ItemContainer itemContainer22;
        private ItemContainer itemContainer24;
        private LabelItem labelItem25;
        private ColorPickerDropDownEx stripeLightColorPickerDropDown;
        private ItemContainer itemContainer23;
        private LabelItem labelItem26;
        private ColorPickerDropDownEx stripeDarkColorPickerDropDown;
        private ItemContainer itemContainer25;
        private AnalysisHeaderLabelItem labelItem31;
        private ItemContainer itemContainer27;
        private CheckBoxItem faceCurvatureShadingCheckBoxItem;
        private ItemContainer itemContainer28;
        private ItemContainer itemContainer30;
        private ItemContainer itemContainer31;
        private ColorPickerDropDownEx faceCurvMinColorPickerDropDown;
        private CheckBoxItem faceCurvatureWireCheckBoxItem;
        private ItemContainer itemContainer29;
        private DevComponents.DotNetBar.LabelItem labelItem34;
        private ItemContainer itemContainer32;
        private ColorPickerDropDownEx faceCurvMaxColorPickerDropDown;
        private ItemContainer itemContainer34;
        private ItemContainer itemContainer35;
        private DevComponents.DotNetBar.LabelItem labelItem37;
        private ColorPickerDropDownEx faceCurvatureWireColor1ColorPickerDropDown;
        private ItemContainer itemContainer36;
        private ColorPickerDropDownEx faceCurvatureWireColor2ColorPickerDropDown;
        private ItemContainer itemContainer33;
        private LabelItem labelItem38;
        private SliderItem faceCurvatureWireDensitySliderItem;
        private ItemContainer itemContainer38;
        private ItemContainer itemContainer37;
        private LabelItem edgeCurvatureDensityLabelItem;
        private ItemContainer itemContainer39;
        private SliderItem edgeCurvatureDensitySliderItem;
        private ItemContainer itemContainer40;
        private LabelItem labelItem35;
        private ItemContainer itemContainer41;
        private SliderItem edgeDihedralDensitySliderItem;
        private ItemContainer itemContainer42;
        private LabelItem labelItem32;
        private LabelItem labelItem33;
        private LabelItem faceCurvatureWireColor1LabelItem;
        private LabelItem faceCurvatureWireColor2LabelItem;
        private LabelItem faceCurvatureWireDensityLabelItem;
        private LabelItem labelItem27;
        private ItemContainer itemContainer26;
        private AnalysisHeaderLabelItem labelItem28;
        private ItemContainer itemContainer43;
        private LabelItem labelItem29;
        private CheckBoxItem computeDraftCurvesCheckBoxItem;
        private AnalysisHeaderLabelItem labelItem30;
        private ItemContainer itemContainer44;
        private CheckBoxItem faceGridShadingCheckBoxItem;
        private ItemContainer itemContainer45;
        private CheckBoxItem faceGridWireCheckBoxItem;
        private LabelItem labelItem36;
        private ItemContainer itemContainer47;
        private ItemContainer itemContainer48;
        private ItemContainer itemContainer49;
        private LabelItem faceGridShadingTextureScaleLabelItem;
        private ItemContainer itemContainer46;
        private LabelItem faceGridShadingTextureLabelItem;
        private LabelItem labelItem41;
        private LabelItem faceGridWireDensityLabelItem;
        private ItemContainer itemContainer50;
        private ButtonItem faceGridShadingTextureButtonItem;
        private ButtonItem faceGridShadingTextureGridButtonItem;
        private ButtonItem faceGridShadingTextureCheckerButtonItem;
        private ItemContainer itemContainer51;
        private ButtonItem scaleMinusButtonItem;
        private ButtonItem scalePlusButtonItem;
        private SliderDropDownButton scaleDropButtonItem;
        private ButtonItem dencityMinusButtonItem;
        private ButtonItem dencityPlusButtonItem;
        private ButtonItem dencityDropButtonItem;
        private ButtonItem stripeDensityMinusButtonItem;
        private SliderDropDownButton stripeDensityDropButtonItem;
        private ButtonItem stripeDensityPlusButtonItem;
        private ExplorerBarGroupItem analysisDeviationGroupItem;
        private AnalysisHeaderLabelItem labelItem39;
        private ItemContainer itemContainer52;
        private CheckBoxItem deviationShadingCheckBoxItem;
        private CheckBoxItem deviationWireCheckBoxItem;
        private AnalysisHeaderLabelItem labelItem40;
        private ItemContainer itemContainer54;
        private ItemContainer itemContainer55;
        private LabelItem labelItem42;
        private TextBoxItem deviationMinTextBoxItem;
        private ItemContainer itemContainer57;
        private ItemContainer itemContainer56;
        private LabelItem labelItem43;
        private TextBoxItem deviationMaxTextBoxItem;
        private AnalysisHeaderLabelItem labelItem48;
        private ItemContainer itemContainer59;
        private LabelItem labelItem45;
        private ItemContainer itemContainer60;
        private TextBoxItem deviationToleranceTextBoxItem;
        private SliderItem deviationToleranceSliderItem;
        private ItemContainer itemContainer58;
        private ItemContainer itemContainer62;
        private LabelItem labelItem44;
        private ColorPickerDropDownEx deviationNegColorPickerDropDown;
        private ItemContainer itemContainer63;
        private LabelItem labelItem47;
        private ColorPickerDropDownEx deviationPosColorPickerDropDown;
        private ItemContainer itemContainer64;
        private LabelItem labelItem49;
        private ColorPickerDropDownEx deviationEqlColorPickerDropDown;
        private AnalysisHeaderLabelItem labelItem50;
        private AnalysisHeaderLabelItem labelItem51;
        private SliderItem deviationColorTransitionSliderItem;
        private ItemContainer itemContainer61;
        private CheckBoxItem transparentTargetCheckBoxItem;
        private AnalysisHeaderLabelItem labelItem16;
        private ItemContainer itemContainer9;
        private ItemContainer itemContainer16;
        private CheckBoxItem sampleBodyCheckBoxItem;
        private CheckBoxItem sampleLengthCheckBoxItem;
        private CheckBoxItem deviationPointsCheckBoxItem;
        private ItemContainer itemContainer67;
        private TextBoxItem sampleLengthTextBoxItem;
        private ItemContainer itemContainer66;
        private ItemContainer itemContainer53;
        private ItemContainer itemContainer65;
        private CheckBoxItem samplePercentageCheckBoxItem;
        private TextBoxItem samplePercentageTextBoxItem;
        private ItemContainer itemContainer68;
        private DevComponents.DotNetBar.ButtonItem swapSourceTargetButtonItem;
        private CheckBoxItem showTargetCheckBoxItem;
        private ItemContainer itemContainer69;
        private LabelItem indentLabelItem;

        /// <summary>
        /// Starting sampling length, passed to SetSamplingLength during InitializeDeviationOptions;
        /// it is public so that owners can set it before that call.
        /// </summary>
        public double DefaultSamplingLength;
        private double samplingLengthScreen;
        /// <summary>
        /// Working sampling length, returned by DeviationSamplingLength. UpdateLength overwrites it
        /// in Length and Default modes.
        /// </summary>
        private double samplingLength;
        private bool ignoreSampleLengthTextBoxItemTextChanged;
        public double DeviationDefaultSamplingPercentage;
        private double samplingPercentageScreen;
        /// <summary>
        /// Working sampling ratio, returned by DeviationSamplingPercentage. It is a fraction of the
        /// source diameter (length = percentage × diameter), and UpdateLength overwrites it in
        /// Percentage mode.
        /// </summary>
        private double samplingPercentage;
        private bool ignoreSamplePercentageTextBoxItemTextChanged;
        /// <summary>
        /// Backs DeviationSamplingMode; UpdateLength picks its branch from this value.
        /// </summary>
        private AnalysisDeviationSamplingMode _DeviationSamplingMode;
        /// <summary>
        /// Starts as Shaded, which matches the shading check box that InitializeDeviationOptions
        /// checks.
        /// </summary>
        private AnalysisDeviationGraphicsMode _DeviationGraphics = AnalysisDeviationGraphicsMode.Shaded;
        private double _DeviationTolerance;
        /// <summary>
        /// Tolerance parsed back from the text the tolerance box shows, so it carries the box's
        /// rounding and not the full precision of data.Tolerance.
        /// </summary>
        private double screenDeviationTolerance;

        /// <summary>
        /// The three _Deviation… colors back the public color properties: a blue for negative, red
        /// for positive and white for equal. The On…ColorChanged methods overwrite the negative and
        /// positive ones, while the lower-case deviationNegColor and deviationPosColor fields hold
        /// the colors copied from data by UpdateDeviationControls and are what that method paints.
        /// </summary>
        private System.Drawing.Color _DeviationDefaultNegColor = System.Drawing.Color.FromArgb(80, 80, 255);
        private System.Drawing.Color deviationDefaultNegColor;
        private System.Drawing.Color deviationNegColor;
        private bool deviationNegColorPickerDropDownPopupOpen;
        private System.Drawing.Color _DeviationDefaultPosColor = System.Drawing.Color.Red;
        private System.Drawing.Color deviationDefaultPosColor;
        private System.Drawing.Color deviationPosColor;
        private bool deviationPosColorPickerDropDownPopupOpen;
        private System.Drawing.Color _DeviationEqlColor = System.Drawing.Color.White;
        private bool deviationEqlColorPickerDropDownPopupOpen;
        /// <summary>
        /// Set to true only while UpdateDeviationControls writes slider values taken from data, and
        /// cleared right after each write.
        /// </summary>
        private bool ignoreDeviationTolerance;

        /// <summary>
        /// State for the panel's other analyses (normals, curvature, dihedral, draft, reflection
        /// stripes, UV grid). Each color option is kept as a default and a current color, a default
        /// and a current drop-down image, and a flag for whether its picker popup is open.
        /// </summary>
        private System.Drawing.Image defaultFrontDropDownImage;
        private System.Drawing.Image defaultBackDropDownImage;
        private System.Drawing.Image frontDropDownImage;
        private System.Drawing.Image backDropDownImage;
        private bool isDefaultBackSideColor;
        private bool isDefaultFrontSideColor;
        private System.Drawing.Color frontSideColor;
        private System.Drawing.Color backSideColor;
        private AnalysisNormalShowFaceNormalAs showFaceNormalAs;
        private bool frontColorPickerDropDownPopupOpen;
        private bool backColorPickerDropDownPopupOpen;
        private bool isEdgeDefaultCurvatureColor;
        private System.Drawing.Color edgeCurvatureColor;
        private System.Drawing.Image defaultEdgeCurvatureDropDownImage;
        private System.Drawing.Image edgeCurvatureDropDownImage;
        private bool edgeCurvatureColorPickerDropDownPopupOpen;
        private bool isDefaultFaceCurvMinColor;
        private bool isDefaultFaceCurvMaxColor;
        private System.Drawing.Color faceCurvMinColor;
        private System.Drawing.Color faceCurvMaxColor;
        private System.Drawing.Color defaultFaceCurvMinColor;
        private System.Drawing.Color defaultFaceCurvMaxColor;
        private System.Drawing.Image defaultfaceCurvMinColorDropDownImage;
        private System.Drawing.Image defaultfaceCurvMaxColorDropDownImage;
        private System.Drawing.Image faceCurvMinColorDropDownImage;
        private System.Drawing.Image faceCurvMaxColorDropDownImage;
        private bool faceCurvMinColorPickerDropDownPopupOpen;
        private bool faceCurvMaxColorPickerDropDownPopupOpen;
        private int edgeCurvatureDensity;
        private double edgeCurvatureScale;
        private bool isEdgeDefaultDihedralColor;
        private System.Drawing.Color edgeDihedralColor;
        private System.Drawing.Image defaultEdgeDihedralDropDownImage;
        private System.Drawing.Image edgeDihedralDropDownImage;
        private bool edgeDihedralColorPickerDropDownPopupOpen;
        private double edgeDihedralScale;
        private int edgeDihedralDensity;
        private bool draftDirectionBoth;
        private bool insideSetDirectionAngleSliderItemValue;
        private double draftDirectionAngle;
        private bool insideSetDraftColorTransition;
        private float draftColorTransition;
        private bool isDefaultDraftPositiveColor;
        private bool isDefaultDraftNegativeColor;
        private System.Drawing.Color draftPositiveColor;
        private System.Drawing.Color draftNegativeColor;
        private System.Drawing.Color defaultDraftPositiveColor;
        private System.Drawing.Color defaultDraftNegativeColor;
        private System.Drawing.Image defaultDraftPositiveDropDownImage;
        private System.Drawing.Image defaultDraftNegativeDropDownImage;
        private System.Drawing.Image draftPositiveDropDownImage;
        private System.Drawing.Image draftNegativeDropDownImage;
        private bool draftPositiveColorPickerDropDownPopupOpen;
        private bool draftNegativeColorPickerDropDownPopupOpen;
        private bool computeDraftCurves;
        private int stripeDensitySliderItemValue;
        private bool stripeLightColorPickerDropDownPopupOpen;
        private bool stripeDarkColorPickerDropDownPopupOpen;
        private bool isDefaultStripeLightColor;
        private bool isDefaultStripeDarkColor;
        private System.Drawing.Color defaultStripeLightColor;
        private System.Drawing.Color defaultStripeDarkColor;
        private System.Drawing.Color stripeLightColor;
        private System.Drawing.Color stripeDarkColor;
        private System.Drawing.Image defaultStripeLightDropDownImage;
        private System.Drawing.Image defaultStripeDarkDropDownImage;
        private System.Drawing.Image stripeLightDropDownImage;
        private System.Drawing.Image stripeDarkDropDownImage;
        private float reflectionDensity;
        private AnalysisGridShowFaceGridAs showFaceGridAs;
        private AnalysisGridShowFaceGridShadingAs showFaceGridShadingAs;
        private float faceGridShadingTextureScale;
        private int faceGridShadingScaleSliderItemValue;

        /// <summary>
        /// Puts the deviation controls in their starting state, with the sampling values and
        /// swatches taken from the panel fields. Event handlers are attached with +=, so a second
        /// call would attach each handler again and every default-button click would fire it twice.
        /// </summary>
        private void InitializeDeviationOptions()
        {
            // Swapping stays off until UpdateDeviationControls sees non-empty data whose source is
            // not an IMesh.
            swapSourceTargetButtonItem.Enabled = false;
            SetSamplingMode(DefaultSamplingMode, false);
            SetSamplingLength(DefaultSamplingLength, false);
            SetSamplingPercentage(DeviationDefaultSamplingPercentage, false);
            // The min and max boxes only display values; UpdateDeivationMinMaxControls fills them
            // from the data.
            deviationMinTextBoxItem.TextBox.ReadOnly = true;
            deviationMaxTextBoxItem.TextBox.ReadOnly = true;
            deviationShadingCheckBoxItem.Checked = true;
            // The swatch images are repainted from the current color fields, so the pickers show
            // those colors before any data arrives.
            UpdateImage(deviationNegColorPickerDropDown.Image, deviationNegColor);
            UpdateImage(deviationPosColorPickerDropDown.Image, deviationPosColor);
            UpdateImage(deviationEqlColorPickerDropDown.Image, DeviationEqlColor);
            deviationNegColorPickerDropDown.OnDefaultButtonClick += new EventHandler(this.deviationNegColorPickerDropDown_OnDefaultButtonClick);
            deviationPosColorPickerDropDown.OnDefaultButtonClick += new EventHandler(this.deviationPosColorPickerDropDown_OnDefaultButtonClick);
            deviationEqlColorPickerDropDown.OnDefaultButtonClick += new EventHandler(this.deviationEqlColorPickerDropDown_OnDefaultButtonClick);
        }
        #endregion deviationOneOption 

        /// <summary>
        /// The as cast yields null whenever the active tool is of some other type, so callers have
        /// to handle null.
        /// </summary>
        private AnalysisDeviationTool DeviationTool
        {
            get
            {
                return InteractionWindow.ActiveWindow.ActiveTool as AnalysisDeviationTool;
            }
        }

        #region IAnalysisDeviationOptions Members

        /// <summary>
        /// Returns the cached value as is. It changes only through UpdateLength or the sampling
        /// setters, never by reading the tool's data.
        /// </summary>
        public double DeviationSamplingLength
        {
            get
            {
                return samplingLength;
            }
        }

        public double DeviationSamplingPercentage
        {
            get
            {
                return samplingPercentage;
            }
        }

        public AnalysisDeviationSamplingMode DeviationSamplingMode
        {
            get { return _DeviationSamplingMode; }
            private set { _DeviationSamplingMode = value; }
        }

        public AnalysisDeviationGraphicsMode DeviationGraphics
        {
            get { return _DeviationGraphics; }
            private set { _DeviationGraphics = value; }
        }

        public double DeviationTolerance
        {
            get { return _DeviationTolerance; }
            private set { _DeviationTolerance = value; }
        }

        public System.Drawing.Color DeviationDefaultNegColor
        {
            get { return _DeviationDefaultNegColor; }
            private set { _DeviationDefaultNegColor = value; }
        }

        public System.Drawing.Color DeviationDefaultPosColor
        {
            get { return _DeviationDefaultPosColor; }
            private set { _DeviationDefaultPosColor = value; }
        }

        public System.Drawing.Color DeviationEqlColor
        {
            get { return _DeviationEqlColor; }
            private set { _DeviationEqlColor = value; }
        }

        #endregion IAnalysisDeviationOptions Members

        /// <summary>
        /// Gives null when there is no active window, when its tool is not an
        /// AnalysisDeviationTool, or when TryGetAnalysisDeviationData leaves the out value null.
        /// Each On… setter relies on this null to skip the data write and the redraw.
        /// </summary>
        private AnalysisDeviationData DeviationData
        {
            get
            {
                AnalysisDeviationData deviationData = null;
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window != null)
                {
                    AnalysisDeviationTool deviationTool = window.ActiveTool as AnalysisDeviationTool;
                    if (deviationTool != null)
                        deviationTool.TryGetAnalysisDeviationData(window, out deviationData);
                }
                return deviationData;
            }
        }

        /// <summary>
        /// Forwards the command unchanged to the current session, which runs it.
        /// </summary>
        private void Execute(OblaLio.Commands.ICommand command)
        {
            Session.Current.ExecuteCommand(command);
        }

        /// <summary>
        /// Brings the length and percentage into agreement through the source diameter, writing the
        /// derived value both to the panel field and to data, then refreshes the matching text box.
        /// The caller must pass non-null data, since data.IsEmpty is read at once.
        /// </summary>
        public void UpdateLength(AnalysisDeviationData data)
        {
            // This loop runs once; each break marks an early exit.
            while (true)
            {
                //if this case, the source/target is empty, and is invalid to compute the deviation
                //we need to disable all the buttons, text box items and e.t.c
                bool enabled = true;
                // Only a non-empty data set with no source turns the boxes off. Empty data leaves
                // enabled true, so the boxes stay enabled.
                if (!data.IsEmpty && data.Source == null)
                    enabled = false;
                sampleLengthTextBoxItem.Enabled = enabled;
                samplePercentageTextBoxItem.Enabled = enabled;
                // Written as a negated > test, so a zero, negative or NaN diameter all stop here.
                // The boxes keep the enabled state set above, and no division by the diameter
                // happens.
                if (!(data.SourceDiameter > 0d))
                    break;
                // Length mode derives the length from the panel's percentage. Example: percentage
                // 0.01 and diameter 200 give a length of 2.
                if (DeviationSamplingMode == AnalysisDeviationSamplingMode.Length)
                {
                    double screenSamplingLength = samplingPercentage * data.SourceDiameter;
                    data.SamplingLength = samplingLength = screenSamplingLength;
                    UpdateSamplingLengthTextBoxItem();
                    break;
                }
                // Percentage mode derives the ratio from the panel's length. Example: length 2 and
                // diameter 200 give 0.01.
                if (DeviationSamplingMode == AnalysisDeviationSamplingMode.Percentage)
                {
                    double screenSamplingPercentage = samplingLength / data.SourceDiameter;
                    data.SamplingPercentage = samplingPercentage = screenSamplingPercentage;
                    UpdateSamplingPercentageTextBoxItem();
                    break;
                }
                // Any mode other than these three leaves both values unchanged.
                if (DeviationSamplingMode != AnalysisDeviationSamplingMode.Default)
                    break;
                // Default mode reads the percentage stored in data, not the panel field. Example:
                // data.SamplingPercentage 0.005 and diameter 400 give a length of 2.
                double screenLength = data.SamplingPercentage * data.SourceDiameter;
                data.SamplingLength = samplingLength = screenLength;
                UpdateSamplingLengthTextBoxItem();
                break;
            }
        }

        /// <summary>
        /// Copies one deviation data set into every deviation control. With null data, only the
        /// three swatches are repainted from the colors the fields already hold.
        /// </summary>
        public void UpdateDeviationControls(AnalysisDeviationData data)
        {
            while (true)
            {
                if (data != null)
                {
                    // Swapping requires a non-empty data set whose source is not an IMesh.
                    swapSourceTargetButtonItem.Enabled = !data.IsEmpty && !(data.Source is OblaLio.IMesh);

                    // The mode is set before UpdateLength runs, because UpdateLength branches on
                    // DeviationSamplingMode.
                    SetSamplingMode(data.SamplingMode, false);

                    UpdateLength(data);
                    // These calls come after UpdateLength, so they receive the length or
                    // percentage it may have just rewritten in data.
                    SetSamplingLength(data.SamplingLength, false);
                    SetSamplingPercentage(data.SamplingPercentage, false);

                    // Any graphics mode other than Shaded checks the wire box.
                    if (data.GraphicsMode == AnalysisDeviationGraphicsMode.Shaded)
                        deviationShadingCheckBoxItem.Checked = true;
                    else
                        deviationWireCheckBoxItem.Checked = true;
                    // The active window's units drive both the min/max texts and the tolerance
                    // text below.
                    OblaLio.Numeric.IUnits units = OblaLio.Commands.SetUnitsCommand.GetUnits(InteractionWindow.ActiveWindow);
                    UpdateDeivationMinMaxControls(data, units);

                    deviationToleranceTextBoxItem.Enabled = true;
                    DeviationTolerance = data.Tolerance;
                    deviationToleranceTextBoxItem.TextBox.Text = OblaLio.Numeric.Length.Format(data.Tolerance, units, OblaLio.Numeric.Length.FormatOptions.Default, false, true, null, true, true, false);
                    // The formatted text is parsed back, so screenDeviationTolerance equals what
                    // the user sees, with the same rounding.
                    OblaLio.Numeric.Length.Parse(deviationToleranceTextBoxItem.TextBox.Text, units, out screenDeviationTolerance);

                    showTargetCheckBoxItem.Checked = data.ShowTarget;
                    transparentTargetCheckBoxItem.Checked = data.TransparentTarget;

                    // The tolerance slider works in steps of one two-hundredth of AbsDistance.
                    deviationToleranceSliderItem.Enabled = true;
                    deviationToleranceSliderItem.Minimum = 0;
                    deviationToleranceSliderItem.Maximum = 200;
                    deviationToleranceSliderItem.Step = 1;

                    ignoreDeviationTolerance = true;
                    // Color transition maps to 0–100, rounded by adding 0.5 before truncating.
                    // Example: 0.257 gives 25.7 + 0.5 = 26.2, stored as 26.
                    deviationColorTransitionSliderItem.Value = (int)(data.ColorTransition * 100f + 0.5);
                    ignoreDeviationTolerance = false;
                    deviationColorTransitionSliderItem.Enabled = true;

                    ignoreDeviationTolerance = true;
                    //if AbsDistance is 0, we must disable tolerance slider item
                    if (data.AbsDistance == 0)
                    {
                        deviationToleranceSliderItem.Value = 0;
                        deviationToleranceSliderItem.Enabled = false;
                    }
                    else
                    {
                        // Tolerance as a share of AbsDistance on the 0–200 scale. Example:
                        // tolerance 0.5 and AbsDistance 2 give 0.25 × 200 + 0.5 = 50.5, stored as
                        // 50.
                        deviationToleranceSliderItem.Value = (int)(data.Tolerance / data.AbsDistance * 200d + 0.5);
                        deviationToleranceSliderItem.Enabled = true;
                    }
                    ignoreDeviationTolerance = false;
                    // The data's colors replace the panel's current negative, positive and equal
                    // colors, and the swatches below repaint from them.
                    deviationNegColor = data.NegColor;
                    deviationPosColor = data.PosColor;
                    DeviationEqlColor = data.EqlColor;
                }
                // This runs for null data too, repainting from whatever the fields held before the
                // call.
                UpdateImage(deviationNegColorPickerDropDown.Image, deviationNegColor);
                UpdateImage(deviationPosColorPickerDropDown.Image, deviationPosColor);
                UpdateImage(deviationEqlColorPickerDropDown.Image, DeviationEqlColor);
                break;
            }
        }

        /// <summary>
        /// Shows the magnitudes of the negative and positive extreme distances in the active units.
        /// A NaN distance leaves its box empty. Data must be non-null.
        /// </summary>
        public void UpdateDeivationMinMaxControls(AnalysisDeviationData data, OblaLio.Numeric.IUnits units)
        {
            while (true)
            {
                if (double.IsNaN(data.NegDistance))
                {
                    deviationMinTextBoxItem.TextBox.Text = string.Empty;
                }
                else
                {
                    // The sign is dropped, because the label already tells the side. Example:
                    // NegDistance −0.3 is shown as 0.3.
                    double nDistance = data.NegDistance;
                    if (nDistance < 0)
                    {
                        nDistance = -nDistance;
                    }
                    deviationMinTextBoxItem.TextBox.Text = OblaLio.Numeric.Length.Format(nDistance, units, false);
                }
                if (double.IsNaN(data.PosDistance))
                {
                    deviationMaxTextBoxItem.TextBox.Text = string.Empty;
                }
                else
                {
                    double pDistance = data.PosDistance;
                    if (pDistance < 0)
                    {
                        pDistance = -pDistance;
                    }
                    deviationMaxTextBoxItem.TextBox.Text = OblaLio.Numeric.Length.Format(pDistance, units, false);
                }
                break;
            }
        }

        #region set options

        /// <summary>
        /// Stores the graphics mode and pushes it to the active data when there is one. Pass
        /// updateControl true to check the box that matches the mode; false leaves the check boxes
        /// as they are.
        /// </summary>
        public void OnDeviationDefaultGraphicsChanged(AnalysisDeviationGraphicsMode graphics, bool updateControl)
        {
            while (true)
            {
                DeviationGraphics = graphics;
                if (updateControl)
                {
                    // Only Shaded and Wire touch a check box; any other value leaves both boxes
                    // unchanged.
                    switch (graphics)
                    {
                        case AnalysisDeviationGraphicsMode.Shaded:
                            deviationShadingCheckBoxItem.Checked = true;
                            break;
                        case AnalysisDeviationGraphicsMode.Wire:
                            deviationWireCheckBoxItem.Checked = true;
                            break;
                    }
                }
                // Without an active deviation tool, only the panel's stored mode changes, and no
                // redraw happens.
                AnalysisDeviationData graphicsData = DeviationData;
                if (graphicsData != null)
                {
                    graphicsData.GraphicsMode = graphics;
                    // Only the tool scenes are redrawn. Nothing is recomputed here.
                    InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.Tools, false, false);
                }
                break;
            }
        }

        /// <summary>
        /// Unlike the graphics setter, this keeps no panel field. The flag exists only in the check
        /// box and in the active data.
        /// </summary>
        public void OnDeviationShowSamplingPoints(bool showSamplingPoints, bool updateControl)
        {
            if (updateControl)
                deviationPointsCheckBoxItem.Checked = showSamplingPoints;
            AnalysisDeviationData samplingPointsData = DeviationData;
            if (samplingPointsData != null)
            {
                samplingPointsData.ShowSamplingPoints = showSamplingPoints;
                InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.Tools, false, false);
            }
        }

        /// <summary>
        /// Inside maps to the negative color. The swatch is repainted from the argument itself, and
        /// deviationNegColor, which UpdateDeviationControls paints from, is not changed here.
        /// Refresh makes the drop-down show the new image right away.
        /// </summary>
        public void OnDeviationInsideColorChanged(System.Drawing.Color color)
        {
            while (true)
            {
                DeviationDefaultNegColor = color;
                UpdateImage(deviationNegColorPickerDropDown.Image, color);
                deviationNegColorPickerDropDown.Refresh();
                AnalysisDeviationData insideColorData = DeviationData;
                if (insideColorData != null)
                {
                    insideColorData.NegColor = color;
                    InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.Tools, false, false);
                }
                break;
            }
        }

        /// <summary>
        /// Outside maps to the positive color. This follows the same steps as the inside setter:
        /// store the default, repaint and refresh the swatch, then write to the active data and
        /// redraw the tool scenes when there is data.
        /// </summary>
        public void OnDeviationOutsideColorChanged(System.Drawing.Color color)
        {
            while (true)
            {
                DeviationDefaultPosColor = color;
                UpdateImage(deviationPosColorPickerDropDown.Image, color);
                deviationPosColorPickerDropDown.Refresh();
                AnalysisDeviationData outsideColorData = DeviationData;
                if (outsideColorData != null)
                {
                    outsideColorData.PosColor = color;
                    InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.Tools, false, false);
                }
                break;
            }
        }

        #endregion
    }
}
