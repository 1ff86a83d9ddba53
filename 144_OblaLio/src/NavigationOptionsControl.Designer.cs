using System;
using System.ComponentModel;
using System.Windows.Forms;
using OblaLio.Controls;
using DevComponents.DotNetBar.Controls;
using OblaLio.UserInterface;

namespace OblaLio
{
  internal partial class NavigationOptionsControl
  {
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    #region InitializeComponent
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigationOptionsControl));
      this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
      this.navigationPropertyGrid = new System.Windows.Forms.PropertyGrid();
      this.resetNavigationbuttonX = new DevComponents.DotNetBar.ButtonX();
      this.spinStyleGroupBox = new System.Windows.Forms.GroupBox();
      this.spinFastLabel = new System.Windows.Forms.Label();
      this.spinSlowLabel = new System.Windows.Forms.Label();
      this.spinSpeedSlider = new DevComponents.DotNetBar.Controls.Slider();
      this.spinSpeedLabel = new System.Windows.Forms.Label();
      this.lockedInDrawingsCheckBoxX = new OblaLio.Controls.SCCheckBoxX();
      this.rotateAboutPreselectedCheckBox = new OblaLio.Controls.SCCheckBoxX();
      this.showSpinMarkerCheckBox = new OblaLio.Controls.SCCheckBoxX();
      this.imageQualityPerformanceLabel = new System.Windows.Forms.Label();
      this.spinStyleTurnTableCheckBoxX = new OblaLio.Controls.SCCheckBoxX();
      this.spinStyleArcBallcheckBoxX = new OblaLio.Controls.SCCheckBoxX();
      this.zoomGroupBox = new System.Windows.Forms.GroupBox();
      this.zoomFastLabel = new System.Windows.Forms.Label();
      this.zoomSlowLabel = new System.Windows.Forms.Label();
      this.zoomSpeedLabel = new System.Windows.Forms.Label();
      this.zoomSpeedSlider = new DevComponents.DotNetBar.Controls.Slider();
      this.label1 = new System.Windows.Forms.Label();
      this.mouseWheelZoomAlwaysCheckBox = new OblaLio.Controls.SCCheckBoxX();
      this.mouseWheelZoomInSpinPanZoomCheckBox = new OblaLio.Controls.SCCheckBoxX();
      this.mouseWheelZoomDefaultCheckBox = new OblaLio.Controls.SCCheckBoxX();
      this.clipViewGroupBox = new System.Windows.Forms.GroupBox();
      this.shapeComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
      this.shapeLabel = new System.Windows.Forms.Label();
      this.previewColorColorPickerButton = new DevComponents.DotNetBar.ColorPickerButton();
      this.colorLabel = new System.Windows.Forms.Label();
      this.clipSelectioncheckBox = new OblaLio.Controls.SCCheckBoxX();
      this.spinStyleGroupBox.SuspendLayout();
      this.zoomGroupBox.SuspendLayout();
      this.clipViewGroupBox.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelEx1
      // 
      resources.ApplyResources(this.panelEx1, "panelEx1");
      this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
      this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
      this.panelEx1.Name = "panelEx1";
      this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
      this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.Accent;
      this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.panelEx1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left;
      this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.panelEx1.Style.GradientAngle = 90;
      // 
      // navigationPropertyGrid
      // 
      resources.ApplyResources(this.navigationPropertyGrid, "navigationPropertyGrid");
      this.navigationPropertyGrid.Name = "navigationPropertyGrid";
      this.navigationPropertyGrid.PropertySort = System.Windows.Forms.PropertySort.NoSort;
      this.navigationPropertyGrid.ToolbarVisible = false;
      // 
      // resetNavigationbuttonX
      // 
      this.resetNavigationbuttonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.resetNavigationbuttonX, "resetNavigationbuttonX");
      this.resetNavigationbuttonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
      this.resetNavigationbuttonX.Name = "resetNavigationbuttonX";
      this.resetNavigationbuttonX.ShowSubItems = false;
      this.resetNavigationbuttonX.Click += new System.EventHandler(this.resetNavigationbuttonX_Click);
      // 
      // spinStyleGroupBox
      // 
      resources.ApplyResources(this.spinStyleGroupBox, "spinStyleGroupBox");
      this.spinStyleGroupBox.Controls.Add(this.spinFastLabel);
      this.spinStyleGroupBox.Controls.Add(this.spinSlowLabel);
      this.spinStyleGroupBox.Controls.Add(this.spinSpeedSlider);
      this.spinStyleGroupBox.Controls.Add(this.spinSpeedLabel);
      this.spinStyleGroupBox.Controls.Add(this.lockedInDrawingsCheckBoxX);
      this.spinStyleGroupBox.Controls.Add(this.rotateAboutPreselectedCheckBox);
      this.spinStyleGroupBox.Controls.Add(this.showSpinMarkerCheckBox);
      this.spinStyleGroupBox.Controls.Add(this.imageQualityPerformanceLabel);
      this.spinStyleGroupBox.Controls.Add(this.spinStyleTurnTableCheckBoxX);
      this.spinStyleGroupBox.Controls.Add(this.spinStyleArcBallcheckBoxX);
      this.spinStyleGroupBox.Name = "spinStyleGroupBox";
      this.spinStyleGroupBox.TabStop = false;
      // 
      // spinFastLabel
      // 
      resources.ApplyResources(this.spinFastLabel, "spinFastLabel");
      this.spinFastLabel.Name = "spinFastLabel";
      // 
      // spinSlowLabel
      // 
      resources.ApplyResources(this.spinSlowLabel, "spinSlowLabel");
      this.spinSlowLabel.Name = "spinSlowLabel";
      // 
      // spinSpeedSlider
      // 
      this.spinSpeedSlider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.spinSpeedSlider.LabelWidth = 1;
      resources.ApplyResources(this.spinSpeedSlider, "spinSpeedSlider");
      this.spinSpeedSlider.Name = "spinSpeedSlider";
      this.spinSpeedSlider.Value = 0;
      this.spinSpeedSlider.ValueChanged += new System.EventHandler(this.spinSpeedSlider_ValueChanged);
      // 
      // spinSpeedLabel
      // 
      resources.ApplyResources(this.spinSpeedLabel, "spinSpeedLabel");
      this.spinSpeedLabel.Name = "spinSpeedLabel";
      // 
      // lockedInDrawingsCheckBoxX
      // 
      resources.ApplyResources(this.lockedInDrawingsCheckBoxX, "lockedInDrawingsCheckBoxX");
      this.lockedInDrawingsCheckBoxX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lockedInDrawingsCheckBoxX.Name = "lockedInDrawingsCheckBoxX";
      // 
      // rotateAboutPreselectedCheckBox
      // 
      resources.ApplyResources(this.rotateAboutPreselectedCheckBox, "rotateAboutPreselectedCheckBox");
      this.rotateAboutPreselectedCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.rotateAboutPreselectedCheckBox.Name = "rotateAboutPreselectedCheckBox";
      // 
      // showSpinMarkerCheckBox
      // 
      resources.ApplyResources(this.showSpinMarkerCheckBox, "showSpinMarkerCheckBox");
      this.showSpinMarkerCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.showSpinMarkerCheckBox.Name = "showSpinMarkerCheckBox";
      // 
      // imageQualityPerformanceLabel
      // 
      resources.ApplyResources(this.imageQualityPerformanceLabel, "imageQualityPerformanceLabel");
      this.imageQualityPerformanceLabel.Name = "imageQualityPerformanceLabel";
      this.imageQualityPerformanceLabel.UseMnemonic = false;
      // 
      // spinStyleTurnTableCheckBoxX
      // 
      resources.ApplyResources(this.spinStyleTurnTableCheckBoxX, "spinStyleTurnTableCheckBoxX");
      this.spinStyleTurnTableCheckBoxX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.spinStyleTurnTableCheckBoxX.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.spinStyleTurnTableCheckBoxX.Name = "spinStyleTurnTableCheckBoxX";
      // 
      // spinStyleArcBallcheckBoxX
      // 
      resources.ApplyResources(this.spinStyleArcBallcheckBoxX, "spinStyleArcBallcheckBoxX");
      this.spinStyleArcBallcheckBoxX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.spinStyleArcBallcheckBoxX.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.spinStyleArcBallcheckBoxX.Name = "spinStyleArcBallcheckBoxX";
      // 
      // zoomGroupBox
      // 
      resources.ApplyResources(this.zoomGroupBox, "zoomGroupBox");
      this.zoomGroupBox.Controls.Add(this.zoomFastLabel);
      this.zoomGroupBox.Controls.Add(this.zoomSlowLabel);
      this.zoomGroupBox.Controls.Add(this.zoomSpeedLabel);
      this.zoomGroupBox.Controls.Add(this.zoomSpeedSlider);
      this.zoomGroupBox.Controls.Add(this.label1);
      this.zoomGroupBox.Controls.Add(this.mouseWheelZoomAlwaysCheckBox);
      this.zoomGroupBox.Controls.Add(this.mouseWheelZoomInSpinPanZoomCheckBox);
      this.zoomGroupBox.Controls.Add(this.mouseWheelZoomDefaultCheckBox);
      this.zoomGroupBox.Name = "zoomGroupBox";
      this.zoomGroupBox.TabStop = false;
      // 
      // zoomFastLabel
      // 
      resources.ApplyResources(this.zoomFastLabel, "zoomFastLabel");
      this.zoomFastLabel.Name = "zoomFastLabel";
      // 
      // zoomSlowLabel
      // 
      resources.ApplyResources(this.zoomSlowLabel, "zoomSlowLabel");
      this.zoomSlowLabel.Name = "zoomSlowLabel";
      // 
      // zoomSpeedLabel
      // 
      resources.ApplyResources(this.zoomSpeedLabel, "zoomSpeedLabel");
      this.zoomSpeedLabel.Name = "zoomSpeedLabel";
      // 
      // zoomSpeedSlider
      // 
      this.zoomSpeedSlider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.zoomSpeedSlider.LabelWidth = 1;
      resources.ApplyResources(this.zoomSpeedSlider, "zoomSpeedSlider");
      this.zoomSpeedSlider.Name = "zoomSpeedSlider";
      this.zoomSpeedSlider.Value = 0;
      this.zoomSpeedSlider.ValueChanged += new System.EventHandler(this.zoomSpeedSlider_ValueChanged);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      this.label1.UseMnemonic = false;
      // 
      // mouseWheelZoomAlwaysCheckBox
      // 
      resources.ApplyResources(this.mouseWheelZoomAlwaysCheckBox, "mouseWheelZoomAlwaysCheckBox");
      this.mouseWheelZoomAlwaysCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.mouseWheelZoomAlwaysCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.mouseWheelZoomAlwaysCheckBox.Name = "mouseWheelZoomAlwaysCheckBox";
      // 
      // mouseWheelZoomInSpinPanZoomCheckBox
      // 
      resources.ApplyResources(this.mouseWheelZoomInSpinPanZoomCheckBox, "mouseWheelZoomInSpinPanZoomCheckBox");
      this.mouseWheelZoomInSpinPanZoomCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.mouseWheelZoomInSpinPanZoomCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.mouseWheelZoomInSpinPanZoomCheckBox.Name = "mouseWheelZoomInSpinPanZoomCheckBox";
      // 
      // mouseWheelZoomDefaultCheckBox
      // 
      resources.ApplyResources(this.mouseWheelZoomDefaultCheckBox, "mouseWheelZoomDefaultCheckBox");
      this.mouseWheelZoomDefaultCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.mouseWheelZoomDefaultCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.mouseWheelZoomDefaultCheckBox.Name = "mouseWheelZoomDefaultCheckBox";
      // 
      // clipViewGroupBox
      // 
      this.clipViewGroupBox.Controls.Add(this.shapeComboBox);
      this.clipViewGroupBox.Controls.Add(this.shapeLabel);
      this.clipViewGroupBox.Controls.Add(this.previewColorColorPickerButton);
      this.clipViewGroupBox.Controls.Add(this.colorLabel);
      this.clipViewGroupBox.Controls.Add(this.clipSelectioncheckBox);
      resources.ApplyResources(this.clipViewGroupBox, "clipViewGroupBox");
      this.clipViewGroupBox.Name = "clipViewGroupBox";
      this.clipViewGroupBox.TabStop = false;
      // 
      // shapeComboBox
      // 
      this.shapeComboBox.DisplayMember = "Text";
      this.shapeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.shapeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.shapeComboBox.FormattingEnabled = true;
      resources.ApplyResources(this.shapeComboBox, "shapeComboBox");
      this.shapeComboBox.Name = "shapeComboBox";
      this.shapeComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.shapeComboBox.SelectedIndexChanged += new System.EventHandler(this.shapeComboBox_SelectedIndexChanged);
      // 
      // shapeLabel
      // 
      resources.ApplyResources(this.shapeLabel, "shapeLabel");
      this.shapeLabel.Name = "shapeLabel";
      // 
      // previewColorColorPickerButton
      // 
      this.previewColorColorPickerButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.previewColorColorPickerButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
      this.previewColorColorPickerButton.Image = ((System.Drawing.Image)(resources.GetObject("previewColorColorPickerButton.Image")));
      resources.ApplyResources(this.previewColorColorPickerButton, "previewColorColorPickerButton");
      this.previewColorColorPickerButton.Name = "previewColorColorPickerButton";
      this.previewColorColorPickerButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
      this.previewColorColorPickerButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // colorLabel
      // 
      resources.ApplyResources(this.colorLabel, "colorLabel");
      this.colorLabel.Name = "colorLabel";
      // 
      // clipSelectioncheckBox
      // 
      resources.ApplyResources(this.clipSelectioncheckBox, "clipSelectioncheckBox");
      this.clipSelectioncheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.clipSelectioncheckBox.Name = "clipSelectioncheckBox";
      // 
      // NavigationOptionsControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.clipViewGroupBox);
      this.Controls.Add(this.zoomGroupBox);
      this.Controls.Add(this.spinStyleGroupBox);
      this.Controls.Add(this.resetNavigationbuttonX);
      this.Controls.Add(this.navigationPropertyGrid);
      this.Controls.Add(this.panelEx1);
      this.Name = "NavigationOptionsControl";
      this.Controls.SetChildIndex(this.panelEx1, 0);
      this.Controls.SetChildIndex(this.navigationPropertyGrid, 0);
      this.Controls.SetChildIndex(this.resetNavigationbuttonX, 0);
      this.Controls.SetChildIndex(this.spinStyleGroupBox, 0);
      this.Controls.SetChildIndex(this.zoomGroupBox, 0);
      this.Controls.SetChildIndex(this.clipViewGroupBox, 0);
      this.spinStyleGroupBox.ResumeLayout(false);
      this.spinStyleGroupBox.PerformLayout();
      this.zoomGroupBox.ResumeLayout(false);
      this.zoomGroupBox.PerformLayout();
      this.clipViewGroupBox.ResumeLayout(false);
      this.clipViewGroupBox.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion

    #region Fields
    private ClipViewShape clipViewShape;
    private ClipViewShapeTypeConverterEx clipViewShapeConverter = new ClipViewShapeTypeConverterEx();
    private readonly NavigationSettings navSettings = new NavigationSettings();
    private bool origShowSpinCenter;
    private double zoomSpeed, spinSpeed;

    private System.ComponentModel.IContainer components = null;
    private DevComponents.DotNetBar.PanelEx panelEx1;
    private System.Windows.Forms.PropertyGrid navigationPropertyGrid;
    private DevComponents.DotNetBar.ButtonX resetNavigationbuttonX;
    private System.Windows.Forms.GroupBox spinStyleGroupBox;
    private OblaLio.Controls.SCCheckBoxX spinStyleTurnTableCheckBoxX;
    private SCCheckBoxX spinStyleArcBallcheckBoxX;
    private System.Windows.Forms.GroupBox zoomGroupBox;
    private SCCheckBoxX mouseWheelZoomDefaultCheckBox;
    private SCCheckBoxX mouseWheelZoomAlwaysCheckBox;
    private SCCheckBoxX mouseWheelZoomInSpinPanZoomCheckBox;
    private Label imageQualityPerformanceLabel;
    private SCCheckBoxX showSpinMarkerCheckBox;
    private System.Windows.Forms.Label label1;
    private SCCheckBoxX rotateAboutPreselectedCheckBox;
    private GroupBox clipViewGroupBox;
    private SCCheckBoxX clipSelectioncheckBox;
    private DevComponents.DotNetBar.ColorPickerButton previewColorColorPickerButton;
    private Label colorLabel;
    private SCCheckBoxX lockedInDrawingsCheckBoxX;
    private System.Windows.Forms.Label spinFastLabel;
    private System.Windows.Forms.Label spinSlowLabel;
    private DevComponents.DotNetBar.Controls.Slider spinSpeedSlider;
    private System.Windows.Forms.Label spinSpeedLabel;
    private System.Windows.Forms.Label zoomFastLabel;
    private System.Windows.Forms.Label zoomSlowLabel;
    private System.Windows.Forms.Label zoomSpeedLabel;
    private DevComponents.DotNetBar.Controls.Slider zoomSpeedSlider;
    private ComboBoxEx shapeComboBox;
    private Label shapeLabel;
    #endregion
  }
}
