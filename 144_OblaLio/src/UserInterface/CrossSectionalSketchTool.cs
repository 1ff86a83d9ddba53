/*
 * Provides a docked options panel for a cross-section view tool, plus a workflow manager that
 * starts that tool from whatever is currently selected. The panel holds an explorer bar with three
 * expanded groups: one plain "total" check item, three radio-style arrow items and two radio-style
 * placement items. The manager keeps no option values of its own and forwards every option read
 * and write to getter and setter delegates supplied by the caller. Switching the manager from
 * disabled to enabled examines the window selection. It tries a composite section built from a
 * chain of trimmed curves first, then a single linear sketch curve, and otherwise falls back to
 * the tool's initial state.
 */
using OblaLio.Geometry;
using OblaLio.Sketch;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using OblaLio.Drawing;
using Point = OblaLio.Geometry.Point3D;

namespace OblaLio.UserInterface
{
    public class CrossSectionalViewToolOptionsPanel : BaseToolOptionsPanel
    {
        /// <summary>
        /// Container for designer components; it may stay null, which Dispose tolerates.
        /// </summary>
        private IContainer components;
        private DevComponents.DotNetBar.ExplorerBar explorerBar1;
        private DevComponents.DotNetBar.ExplorerBarGroupItem makeCrossSectionalViewOptionsGroup;
        private DevComponents.DotNetBar.CheckBoxItem totalCrossSectionalViewCheckBox;
        private DevComponents.DotNetBar.ExplorerBarGroupItem makeCrossSectionalViewCreationOptGroup;
        private DevComponents.DotNetBar.CheckBoxItem horizontalArrowCheckBox;
        private DevComponents.DotNetBar.CheckBoxItem verticalArrowCheckBox;
        private DevComponents.DotNetBar.CheckBoxItem smartArrowCheckBox;
        private DevComponents.DotNetBar.ExplorerBarGroupItem placementOptGroup;
        private DevComponents.DotNetBar.CheckBoxItem generalViewCheckBox;
        private DevComponents.DotNetBar.CheckBoxItem auxiliaryViewCheckBox;

        /// <summary>
        /// Disposes the component container only on an explicit dispose with a non-null container,
        /// then always lets the base control release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.explorerBar1 = new DevComponents.DotNetBar.ExplorerBar();
            this.makeCrossSectionalViewOptionsGroup = new DevComponents.DotNetBar.ExplorerBarGroupItem();
            this.totalCrossSectionalViewCheckBox = new DevComponents.DotNetBar.CheckBoxItem();
            this.makeCrossSectionalViewCreationOptGroup = new DevComponents.DotNetBar.ExplorerBarGroupItem();
            this.horizontalArrowCheckBox = new DevComponents.DotNetBar.CheckBoxItem();
            this.verticalArrowCheckBox = new DevComponents.DotNetBar.CheckBoxItem();
            this.smartArrowCheckBox = new DevComponents.DotNetBar.CheckBoxItem();
            this.placementOptGroup = new DevComponents.DotNetBar.ExplorerBarGroupItem();
            this.generalViewCheckBox = new DevComponents.DotNetBar.CheckBoxItem();
            this.auxiliaryViewCheckBox = new DevComponents.DotNetBar.CheckBoxItem();
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).BeginInit();
            this.SuspendLayout();
            // explorerBar1
            this.explorerBar1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.explorerBar1.BackColor = System.Drawing.SystemColors.Control;
            this.explorerBar1.BackStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(200)))), ((int)(((byte)(212)))));
            this.explorerBar1.BackStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(179)))), ((int)(((byte)(200)))));
            this.explorerBar1.BackStyle.BackColorGradientAngle = 90;
            this.explorerBar1.BackStyle.Class = OblaLio.Properties.Resources.String1;
            this.explorerBar1.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.explorerBar1.Cursor = System.Windows.Forms.Cursors.Default;
            this.explorerBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.explorerBar1.GroupImages = null;
            this.explorerBar1.Groups.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.makeCrossSectionalViewOptionsGroup,
            this.makeCrossSectionalViewCreationOptGroup,
            this.placementOptGroup});
            this.explorerBar1.Images = null;
            this.explorerBar1.Location = new System.Drawing.Point(0, 0);
            this.explorerBar1.Name = "explorerBar1";
            this.explorerBar1.Size = new System.Drawing.Size(150, 235);
            this.explorerBar1.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.XPSideBar;
            this.explorerBar1.TabIndex = 0;
            this.explorerBar1.Text = "explorerBar1";
            this.explorerBar1.ThemeAware = true;
            // makeCrossSectionalViewOptionsGroup
            this.makeCrossSectionalViewOptionsGroup.BackStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.makeCrossSectionalViewOptionsGroup.BackStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.makeCrossSectionalViewOptionsGroup.BackStyle.BorderBottomColor = System.Drawing.SystemColors.Window;
            this.makeCrossSectionalViewOptionsGroup.BackStyle.BorderBottomWidth = 1;
            this.makeCrossSectionalViewOptionsGroup.BackStyle.BorderColor = System.Drawing.Color.White;
            this.makeCrossSectionalViewOptionsGroup.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.makeCrossSectionalViewOptionsGroup.BackStyle.BorderLeftColor = System.Drawing.SystemColors.Window;
            this.makeCrossSectionalViewOptionsGroup.BackStyle.BorderLeftWidth = 1;
            this.makeCrossSectionalViewOptionsGroup.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.makeCrossSectionalViewOptionsGroup.BackStyle.BorderRightColor = System.Drawing.SystemColors.Window;
            this.makeCrossSectionalViewOptionsGroup.BackStyle.BorderRightWidth = 1;
            this.makeCrossSectionalViewOptionsGroup.BackStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.makeCrossSectionalViewOptionsGroup.BackStyle.BorderTopColor = System.Drawing.SystemColors.Window;
            this.makeCrossSectionalViewOptionsGroup.BackStyle.BorderTopWidth = 1;
            this.makeCrossSectionalViewOptionsGroup.BackStyle.Class = OblaLio.Properties.Resources.String1;
            this.makeCrossSectionalViewOptionsGroup.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.makeCrossSectionalViewOptionsGroup.Cursor = System.Windows.Forms.Cursors.Default;
            this.makeCrossSectionalViewOptionsGroup.Expanded = true;
            this.makeCrossSectionalViewOptionsGroup.Name = "makeCrossSectionalViewOptionsGroup";
            this.makeCrossSectionalViewOptionsGroup.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.totalCrossSectionalViewCheckBox});
            this.makeCrossSectionalViewOptionsGroup.Text = "makeXsecOptionsGroup";
            this.makeCrossSectionalViewOptionsGroup.TitleHotStyle.BackColor = System.Drawing.SystemColors.Window;
            this.makeCrossSectionalViewOptionsGroup.TitleHotStyle.BackColor2 = System.Drawing.SystemColors.InactiveCaption;
            this.makeCrossSectionalViewOptionsGroup.TitleHotStyle.Class = OblaLio.Properties.Resources.String1;
            this.makeCrossSectionalViewOptionsGroup.TitleHotStyle.CornerDiameter = 3;
            this.makeCrossSectionalViewOptionsGroup.TitleHotStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.makeCrossSectionalViewOptionsGroup.TitleHotStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.makeCrossSectionalViewOptionsGroup.TitleHotStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.makeCrossSectionalViewOptionsGroup.TitleHotStyle.TextColor = System.Drawing.SystemColors.ActiveCaption;
            this.makeCrossSectionalViewOptionsGroup.TitleStyle.BackColor = System.Drawing.SystemColors.Window;
            this.makeCrossSectionalViewOptionsGroup.TitleStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.makeCrossSectionalViewOptionsGroup.TitleStyle.Class = OblaLio.Properties.Resources.String1;
            this.makeCrossSectionalViewOptionsGroup.TitleStyle.CornerDiameter = 3;
            this.makeCrossSectionalViewOptionsGroup.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.makeCrossSectionalViewOptionsGroup.TitleStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.makeCrossSectionalViewOptionsGroup.TitleStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.makeCrossSectionalViewOptionsGroup.TitleStyle.TextColor = System.Drawing.SystemColors.ControlText;
            this.makeCrossSectionalViewOptionsGroup.XPSpecialGroup = true;
            // totalCrossSectionalViewCheckBox
            this.totalCrossSectionalViewCheckBox.Name = "totalCrossSectionalViewCheckBox";
            this.totalCrossSectionalViewCheckBox.Text = "total";
            this.totalCrossSectionalViewCheckBox.ThemeAware = true;
            // makeCrossSectionalViewCreationOptGroup
            this.makeCrossSectionalViewCreationOptGroup.BackStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.makeCrossSectionalViewCreationOptGroup.BackStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.makeCrossSectionalViewCreationOptGroup.BackStyle.BorderBottomColor = System.Drawing.SystemColors.Window;
            this.makeCrossSectionalViewCreationOptGroup.BackStyle.BorderBottomWidth = 1;
            this.makeCrossSectionalViewCreationOptGroup.BackStyle.BorderColor = System.Drawing.Color.White;
            this.makeCrossSectionalViewCreationOptGroup.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.makeCrossSectionalViewCreationOptGroup.BackStyle.BorderLeftColor = System.Drawing.SystemColors.Window;
            this.makeCrossSectionalViewCreationOptGroup.BackStyle.BorderLeftWidth = 1;
            this.makeCrossSectionalViewCreationOptGroup.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.makeCrossSectionalViewCreationOptGroup.BackStyle.BorderRightColor = System.Drawing.SystemColors.Window;
            this.makeCrossSectionalViewCreationOptGroup.BackStyle.BorderRightWidth = 1;
            this.makeCrossSectionalViewCreationOptGroup.BackStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.makeCrossSectionalViewCreationOptGroup.BackStyle.BorderTopColor = System.Drawing.SystemColors.Window;
            this.makeCrossSectionalViewCreationOptGroup.BackStyle.BorderTopWidth = 1;
            this.makeCrossSectionalViewCreationOptGroup.BackStyle.Class = OblaLio.Properties.Resources.String1;
            this.makeCrossSectionalViewCreationOptGroup.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.makeCrossSectionalViewCreationOptGroup.Cursor = System.Windows.Forms.Cursors.Default;
            this.makeCrossSectionalViewCreationOptGroup.Expanded = true;
            this.makeCrossSectionalViewCreationOptGroup.Name = "makeCrossSectionalViewCreationOptGroup";
            this.makeCrossSectionalViewCreationOptGroup.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.horizontalArrowCheckBox,
            this.verticalArrowCheckBox,
            this.smartArrowCheckBox});
            this.makeCrossSectionalViewCreationOptGroup.Text = "makeXsecOptionsGroup";
            this.makeCrossSectionalViewCreationOptGroup.TitleHotStyle.BackColor = System.Drawing.SystemColors.Window;
            this.makeCrossSectionalViewCreationOptGroup.TitleHotStyle.BackColor2 = System.Drawing.SystemColors.InactiveCaption;
            this.makeCrossSectionalViewCreationOptGroup.TitleHotStyle.Class = OblaLio.Properties.Resources.String1;
            this.makeCrossSectionalViewCreationOptGroup.TitleHotStyle.CornerDiameter = 3;
            this.makeCrossSectionalViewCreationOptGroup.TitleHotStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.makeCrossSectionalViewCreationOptGroup.TitleHotStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.makeCrossSectionalViewCreationOptGroup.TitleHotStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.makeCrossSectionalViewCreationOptGroup.TitleHotStyle.TextColor = System.Drawing.SystemColors.ActiveCaption;
            this.makeCrossSectionalViewCreationOptGroup.TitleStyle.BackColor = System.Drawing.SystemColors.Window;
            this.makeCrossSectionalViewCreationOptGroup.TitleStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.makeCrossSectionalViewCreationOptGroup.TitleStyle.Class = OblaLio.Properties.Resources.String1;
            this.makeCrossSectionalViewCreationOptGroup.TitleStyle.CornerDiameter = 3;
            this.makeCrossSectionalViewCreationOptGroup.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.makeCrossSectionalViewCreationOptGroup.TitleStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.makeCrossSectionalViewCreationOptGroup.TitleStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.makeCrossSectionalViewCreationOptGroup.TitleStyle.TextColor = System.Drawing.SystemColors.ControlText;
            this.makeCrossSectionalViewCreationOptGroup.XPSpecialGroup = true;
            // horizontalArrowCheckBox
            this.horizontalArrowCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.horizontalArrowCheckBox.Name = "horizontalArrowCheckBox";
            this.horizontalArrowCheckBox.Text = "horizontal";
            this.horizontalArrowCheckBox.ThemeAware = true;
            // verticalArrowCheckBox
            this.verticalArrowCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.verticalArrowCheckBox.Name = "verticalArrowCheckBox";
            this.verticalArrowCheckBox.Text = "vertical";
            this.verticalArrowCheckBox.ThemeAware = true;
            // smartArrowCheckBox
            this.smartArrowCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.smartArrowCheckBox.Name = "smartArrowCheckBox";
            this.smartArrowCheckBox.Text = "smart";
            this.smartArrowCheckBox.ThemeAware = true;
            // placementOptGroup
            this.placementOptGroup.BackStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(241)))), ((int)(((byte)(245)))));
            this.placementOptGroup.BackStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.placementOptGroup.BackStyle.BorderBottomWidth = 1;
            this.placementOptGroup.BackStyle.BorderColor = System.Drawing.Color.White;
            this.placementOptGroup.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.placementOptGroup.BackStyle.BorderLeftWidth = 1;
            this.placementOptGroup.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.placementOptGroup.BackStyle.BorderRightWidth = 1;
            this.placementOptGroup.BackStyle.Class = OblaLio.Properties.Resources.String1;
            this.placementOptGroup.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.placementOptGroup.Cursor = System.Windows.Forms.Cursors.Default;
            this.placementOptGroup.Expanded = true;
            this.placementOptGroup.Name = "placementOptGroup";
            this.placementOptGroup.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.XPSideBar;
            this.placementOptGroup.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.generalViewCheckBox,
            this.auxiliaryViewCheckBox});
            this.placementOptGroup.Text = "placementOptionsGroup";
            this.placementOptGroup.TitleHotStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(146)))));
            this.placementOptGroup.TitleHotStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(182)))), ((int)(((byte)(199)))));
            this.placementOptGroup.TitleHotStyle.Class = OblaLio.Properties.Resources.String1;
            this.placementOptGroup.TitleHotStyle.CornerDiameter = 3;
            this.placementOptGroup.TitleHotStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.placementOptGroup.TitleHotStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.placementOptGroup.TitleHotStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.placementOptGroup.TitleHotStyle.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.placementOptGroup.TitleStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(146)))));
            this.placementOptGroup.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(182)))), ((int)(((byte)(199)))));
            this.placementOptGroup.TitleStyle.Class = OblaLio.Properties.Resources.String1;
            this.placementOptGroup.TitleStyle.CornerDiameter = 3;
            this.placementOptGroup.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.placementOptGroup.TitleStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.placementOptGroup.TitleStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.placementOptGroup.TitleStyle.TextColor = System.Drawing.Color.White;
            this.placementOptGroup.XPSpecialGroup = true;
            // generalViewCheckBox
            this.generalViewCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.generalViewCheckBox.Name = "generalViewCheckBox";
            this.generalViewCheckBox.Text = "general";
            this.generalViewCheckBox.ThemeAware = true;
            // auxiliaryViewCheckBox
            this.auxiliaryViewCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.auxiliaryViewCheckBox.Name = "auxiliaryViewCheckBox";
            this.auxiliaryViewCheckBox.Text = "auxiliary";
            this.auxiliaryViewCheckBox.ThemeAware = true;
            // CrossSectionalViewToolOptionsPanel
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.explorerBar1);
            this.Name = "CrossSectionalViewToolOptionsPanel";
            this.Size = new System.Drawing.Size(150, 235);
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
    
    /// <summary>
    /// Adapts the base cross-section workflow so that its option properties are backed by external
    /// state reached through delegates, and adds selection-driven state selection when the manager
    /// becomes enabled.
    /// </summary>
    public class ToolMakeCrossSectionWorkflowManager : MakeCrossSectionWorkflowManager
    {
        /// <summary>
        /// Each Get/Set pair reads or writes one option that lives outside this class, so what a
        /// property returns always reflects whatever the external owner currently holds.
        /// </summary>
        private GetValue<bool> makeTotalCrossSectionGetDelegate;
        private SetValue<bool> makeTotalCrossSectionSetDelegate;
        private GetValue<CrossSectionViewToolSelectionMode> selectionModeGetDelegate;
        private SetValue<CrossSectionViewToolSelectionMode> selectionModeSetDelegate;
        private GetValue<CrossSectionViewToolArrowPlacementMode> arrowPlacementModeGetDelegate;
        private SetValue<CrossSectionViewToolArrowPlacementMode> arrowPlacementModeSetDelegate;
        private GetValue<CrossSectionViewToolViewPlacementMode> viewPlacementModeGetDelegate;
        private SetValue<CrossSectionViewToolViewPlacementMode> viewPlacementModeSetDelegate;


        /// <summary>
        /// The enable flag goes to the base constructor, and the eight delegates are stored
        /// afterwards in the order they are passed.
        /// </summary>
        public ToolMakeCrossSectionWorkflowManager(IInteractionWindow window, IEvaluation eval, bool enable,
            GetValue<bool> makeTotalCrossSectionGetDelegate, SetValue<bool> makeTotalCrossSectionSetDelegate,
            GetValue<CrossSectionViewToolSelectionMode> selectionModeGetDelegate, SetValue<CrossSectionViewToolSelectionMode> selectionModeSetDelegate,
            GetValue<CrossSectionViewToolArrowPlacementMode> arrowPlacementModeGetDelegate, SetValue<CrossSectionViewToolArrowPlacementMode> arrowPlacementModeSetDelegate,
            GetValue<CrossSectionViewToolViewPlacementMode> viewPlacementModeGetDelegate, SetValue<CrossSectionViewToolViewPlacementMode> viewPlacementModeSetDelegate)
            : base(window, eval, enable)
        {
            this.makeTotalCrossSectionGetDelegate = makeTotalCrossSectionGetDelegate;
            this.makeTotalCrossSectionSetDelegate = makeTotalCrossSectionSetDelegate;
            this.selectionModeGetDelegate = selectionModeGetDelegate;
            this.selectionModeSetDelegate = selectionModeSetDelegate;
            this.arrowPlacementModeGetDelegate = arrowPlacementModeGetDelegate;
            this.arrowPlacementModeSetDelegate = arrowPlacementModeSetDelegate;
            this.viewPlacementModeGetDelegate = viewPlacementModeGetDelegate;
            this.viewPlacementModeSetDelegate = viewPlacementModeSetDelegate;
        }

        /// <summary>
        /// Unlike the other option properties, this one has no exception handling, so a failing
        /// delegate propagates to the caller.
        /// </summary>
        public override CrossSectionViewToolSelectionMode SelectionMode
        {
            get { return this.selectionModeGetDelegate(); }
            set { this.selectionModeSetDelegate(value); }
        }

        /// <summary>
        /// A throwing getter is reported as false. A throwing setter is ignored, so the external
        /// value may stay unchanged without the caller knowing.
        /// </summary>
        public override bool MakeTotalCrossSection
        {
            get
            {
                try
                {
                    return this.makeTotalCrossSectionGetDelegate();
                }
                catch (Exception e)
                {
                    return false;
                }
            }
            set
            {
                try
                {
                    this.makeTotalCrossSectionSetDelegate(value);
                }
                catch (Exception e)
                {
                }
            }
        }

        /// <summary>
        /// If the getter throws, the read falls back to General; a failing write is silently
        /// dropped.
        /// </summary>
        public override CrossSectionViewToolViewPlacementMode ViewPlacementMode
        {
            get
            {
                try
                {
                    return this.viewPlacementModeGetDelegate();
                }
                catch (Exception e)
                {
                    return CrossSectionViewToolViewPlacementMode.General;
                }
            }
            set
            {
                try
                {
                    this.viewPlacementModeSetDelegate(value);
                }
                catch (Exception e)
                {
                }
            }
        }

        /// <summary>
        /// If the getter throws, the read falls back to VerticalToSheet; a failing write is
        /// silently dropped.
        /// </summary>
        public override CrossSectionViewToolArrowPlacementMode ArrowPlacementMode
        {
            get
            {
                try
                {
                    return this.arrowPlacementModeGetDelegate();
                }
                catch (Exception e)
                {
                    return CrossSectionViewToolArrowPlacementMode.VerticalToSheet;
                }
            }
            set
            {
                try
                {
                    this.arrowPlacementModeSetDelegate(value);
                }
                catch (Exception e)
                {
                }
            }
        }
        /// <summary>
        /// Only the setter adds behaviour; reads come straight from the base class.
        /// </summary>
        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
        
            set
            {
                // The old value is captured before the base is updated, so selection analysis runs
                // only on a false-to-true transition. Setting true while already enabled does
                // nothing extra.
                var wasEnabled = this.IsEnabled;
        
                base.IsEnabled = value;
        
                if (value && !wasEnabled)
                {
                    ITrimmedCurve[] trimmedCurves;
                    IDrawingView drawingView;
                    ITrimmedCurve trimmedCurve;
                    IDerivedPlanarGeometry cuttingPlaneGeometry;
                    ISectionSegment[] compositeSegments;
                    ISketchCurve sketchCurve;
                    var compositeViewFound = false;
        
                    // The first attempt looks for a chain of trimmed curves in a drawing view; the
                    // chosen trimmed curve and the view are needed for the next step.
                    var compositeViewStatus = TryGetCompositeViewSelectionInModelSpace(Window, out trimmedCurves, out drawingView, out trimmedCurve);
                    if (compositeViewStatus == FindChainsStatus.Success)
                    {
                        // The status is overwritten here, so the later ambiguity and bad-input
                        // checks see whichever of the two steps ran last.
                        compositeViewStatus = TryCreateCompositeSectionInfoFromTrimmedCurves(drawingView, drawingView.Context, trimmedCurves, trimmedCurve, out cuttingPlaneGeometry, out compositeSegments);
                        if (compositeViewStatus == FindChainsStatus.Success)
                        {
                            // The composite view, cutting geometry and segments are assigned only
                            // when both composite steps succeed, and always before the state
                            // change.
                            this.CompositeArrowView = drawingView;
                            this.CuttingPlaneGeometry = new DerivedCuttingGeometry(cuttingPlaneGeometry);
                            this.CompositeSegments = compositeSegments;
        
                            MoveToState(new CrossSectionViewToolPositioningCompositeSectionViewState(Window));
        
                            compositeViewFound = true;
                        }
                    }
        
                    // Reached whenever either composite step returned something other than
                    // Success, including ChainAmbiguous and ErrorBadInput.
                    if (compositeViewFound == false)
                    {
                        if (TryGetSingleLinearSketchCurveDerivedPlanarGeometry(Window, out cuttingPlaneGeometry, out drawingView, out sketchCurve))
                        {
                            // An ambiguous chain is only reported, and the single-curve path still
                            // proceeds. Example: a selection of one straight sketch line that also
                            // forms an ambiguous chain reports the ambiguity, then positions a
                            // plain section view.
                            if (compositeViewStatus == (FindChainsStatus.ChainAmbiguous))
                            {
                                Session.Current.StatusQueue.ReportStatus(Properties.Resources.ChainAmbiguous);
                            }
        
                            // The sketch curve becomes the attachment reference, and its drawing
                            // view becomes the arrow view rather than the composite arrow view.
                            this.SetCurrentAttachmentReference(sketchCurve);
                            this.ArrowView = drawingView;
                            this.CuttingPlaneGeometry = new DerivedCuttingGeometry(cuttingPlaneGeometry);
                            MoveToState(new CrossSectionViewToolPositioningSectionViewState(Window));
                        }
                        else
                        {
                            // Bad input is reported only when no single linear curve was found
                            // either; other failure statuses fall through without a message.
                            if (compositeViewStatus == (FindChainsStatus.ErrorBadInput))
                            {
                                Session.Current.StatusQueue.ReportStatus(Properties.Resources.BadXSecInput);
                            }
                            // With no usable selection, the tool restarts from its initial state.
                            MoveToState(new CrossSectionViewToolInitialState(Window));
                        }
                    }
                }            
            }
        }
    }
}
