namespace OblaLio.UserInterface
{
    partial class PrintPreview
    {
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.GalleryContainer galleryContainer2;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private System.Windows.Forms.Panel panel1;
        private DevComponents.DotNetBar.RibbonControl ribbonControl;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel1;
        private DevComponents.DotNetBar.RibbonBar ribbonBarMargins;
        private DevComponents.DotNetBar.RibbonBar ribbonBarPrint;
        private DevComponents.DotNetBar.ButtonItem buttonItemPrint;
        private DevComponents.DotNetBar.RibbonBar ribbonBarOrient;
        private DevComponents.DotNetBar.ItemContainer itemContainer5;
        private DevComponents.DotNetBar.ButtonItem buttonItemViewPan;
        private DevComponents.DotNetBar.ButtonItem buttonItemViewZoom;
        private DevComponents.DotNetBar.ButtonItem buttonItemZoomExtents;
        private DevComponents.DotNetBar.ButtonItem buttonItemZoomBoxIn;
        private DevComponents.DotNetBar.ButtonItem buttonItemZoomIn;
        private DevComponents.DotNetBar.ButtonItem buttonItemZoomOut;
        private DevComponents.DotNetBar.ButtonItem buttonItemNavigate;
        private DevComponents.DotNetBar.ItemContainer itemContainer6;
        private DevComponents.DotNetBar.ButtonItem buttonItemNextPage;
        private DevComponents.DotNetBar.ButtonItem buttonItemPrevPage;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel2;
        private DevComponents.DotNetBar.RibbonBar ribbonBarShow;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItemShowMargins;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItemShowRuler;
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemPreview;
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemDisplay;
        private DevComponents.DotNetBar.Office2007StartButton office2007StartButton2;
        private DevComponents.DotNetBar.Bar statusBar;
        private DevComponents.DotNetBar.LabelItem labelItemStatus;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private DevComponents.DotNetBar.ButtonItem buttonItemClosePreview;
        private PrintPreviewControlEx printPreviewControl;
        private DevComponents.DotNetBar.LabelItem labelItemSelectedPrinter;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItemOutlinePrintableArea;
        private DevComponents.DotNetBar.ButtonItem buttonItemMarginsSeparator;
        private DevComponents.DotNetBar.ItemContainer itemContainer10;
        private DevComponents.DotNetBar.ItemContainer itemContainer12;
        private DevComponents.DotNetBar.LabelItem labelItemMarginTop;
        private DevComponents.DotNetBar.ItemContainer itemContainer11;
        private DevComponents.DotNetBar.ItemContainer itemContainer16;
        private DevComponents.DotNetBar.TextBoxItem textBoxItemMarginLeft;
        private DevComponents.DotNetBar.LabelItem labelItemMarginLeft;
        private DevComponents.DotNetBar.TextBoxItem textBoxItemMarginTop;
        private DevComponents.DotNetBar.ItemContainer itemContainer13;
        private DevComponents.DotNetBar.ItemContainer itemContainer14;
        private DevComponents.DotNetBar.LabelItem labelItemMarginBottom;
        private DevComponents.DotNetBar.TextBoxItem textBoxItemMarginBottom;
        private DevComponents.DotNetBar.ItemContainer itemContainer15;
        private DevComponents.DotNetBar.LabelItem labelItemMarginRight;
        private DevComponents.DotNetBar.TextBoxItem textBoxItemMarginRight;
        private DevComponents.DotNetBar.ItemContainer itemContainer17;
        private DevComponents.DotNetBar.ItemContainer itemContainer18;
        private DevComponents.DotNetBar.ItemContainer itemContainer19;
        private DevComponents.DotNetBar.ItemContainer itemContainer20;
        private DevComponents.DotNetBar.ItemContainer itemContainer21;
        private DevComponents.DotNetBar.RibbonBar ribbonBarPaper;
        private DevComponents.DotNetBar.RibbonBar ribbonBarPrintContent;
        private DevComponents.DotNetBar.ItemContainer itemContainer3;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItemContentScene;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItemContentExtents;
        private DevComponents.DotNetBar.ItemContainer itemContainer8;
        private DevComponents.DotNetBar.ItemContainer itemContainer9;
        private DevComponents.DotNetBar.ButtonItem buttonItemPaperOrientation;
        private DevComponents.DotNetBar.ButtonItem buttonItemPaperOrientationPortrait;
        private DevComponents.DotNetBar.ButtonItem buttonItemPaperorientationLandscape;
        private DevComponents.DotNetBar.ButtonItem buttonItemPaperSize;
        private DevComponents.DotNetBar.ItemContainer paperSizeItemsContainer;
        private DevComponents.DotNetBar.ButtonItem buttonItemMorePaperSizes;
        private DevComponents.DotNetBar.RibbonBar ribbonBarScale;
        private DevComponents.DotNetBar.ItemContainer itemContainer7;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItemScaleFit;
        private DevComponents.DotNetBar.ItemContainer itemContainer4;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItemScaleScale;
        private DevComponents.DotNetBar.ComboBoxItem comboBoxItemScale;
        private DevComponents.DotNetBar.RibbonBar ribbonBarClosePreview;
        private DevComponents.DotNetBar.ButtonItem buttonItemClose;
        private DevComponents.DotNetBar.ButtonItem buttonItemPrintSettings;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintPreview));
            this.galleryContainer2 = new DevComponents.DotNetBar.GalleryContainer();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.ribbonControl = new DevComponents.DotNetBar.RibbonControl();
            this.ribbonPanel1 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBarClosePreview = new DevComponents.DotNetBar.RibbonBar();
            this.buttonItemClose = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBarScale = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer7 = new DevComponents.DotNetBar.ItemContainer();
            this.checkBoxItemScaleFit = new DevComponents.DotNetBar.CheckBoxItem();
            this.itemContainer4 = new DevComponents.DotNetBar.ItemContainer();
            this.checkBoxItemScaleScale = new DevComponents.DotNetBar.CheckBoxItem();
            this.comboBoxItemScale = new DevComponents.DotNetBar.ComboBoxItem();
            this.ribbonBarPrintContent = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer3 = new DevComponents.DotNetBar.ItemContainer();
            this.checkBoxItemContentScene = new DevComponents.DotNetBar.CheckBoxItem();
            this.checkBoxItemContentExtents = new DevComponents.DotNetBar.CheckBoxItem();
            this.ribbonBarPrint = new DevComponents.DotNetBar.RibbonBar();
            this.buttonItemPrint = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemPrintSettings = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBarMargins = new DevComponents.DotNetBar.RibbonBar();
            this.buttonItemMarginsSeparator = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer16 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer18 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItemMarginTop = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer17 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItemMarginLeft = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer10 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer11 = new DevComponents.DotNetBar.ItemContainer();
            this.textBoxItemMarginTop = new DevComponents.DotNetBar.TextBoxItem();
            this.itemContainer12 = new DevComponents.DotNetBar.ItemContainer();
            this.textBoxItemMarginLeft = new DevComponents.DotNetBar.TextBoxItem();
            this.itemContainer19 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer20 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItemMarginBottom = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer21 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItemMarginRight = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer13 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer14 = new DevComponents.DotNetBar.ItemContainer();
            this.textBoxItemMarginBottom = new DevComponents.DotNetBar.TextBoxItem();
            this.itemContainer15 = new DevComponents.DotNetBar.ItemContainer();
            this.textBoxItemMarginRight = new DevComponents.DotNetBar.TextBoxItem();
            this.ribbonBarPaper = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer8 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer9 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItemPaperOrientation = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemPaperOrientationPortrait = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemPaperorientationLandscape = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemPaperSize = new DevComponents.DotNetBar.ButtonItem();
            this.paperSizeItemsContainer = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItemMorePaperSizes = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBarOrient = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer5 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItemViewPan = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemViewZoom = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemNavigate = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemZoomExtents = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemZoomBoxIn = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemZoomIn = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemZoomOut = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer6 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItemNextPage = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemPrevPage = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonPanel2 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBarShow = new DevComponents.DotNetBar.RibbonBar();
            this.checkBoxItemShowMargins = new DevComponents.DotNetBar.CheckBoxItem();
            this.checkBoxItemOutlinePrintableArea = new DevComponents.DotNetBar.CheckBoxItem();
            this.checkBoxItemShowRuler = new DevComponents.DotNetBar.CheckBoxItem();
            this.ribbonTabItemPreview = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonTabItemDisplay = new DevComponents.DotNetBar.RibbonTabItem();
            this.office2007StartButton2 = new DevComponents.DotNetBar.Office2007StartButton();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItemClosePreview = new DevComponents.DotNetBar.ButtonItem();
            this.statusBar = new DevComponents.DotNetBar.Bar();
            this.labelItemStatus = new DevComponents.DotNetBar.LabelItem();
            this.labelItemSelectedPrinter = new DevComponents.DotNetBar.LabelItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.printPreviewControl = new OblaLio.UserInterface.PrintPreviewControlEx();
            this.ribbonControl.SuspendLayout();
            this.ribbonPanel1.SuspendLayout();
            this.ribbonPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBar)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // galleryContainer2
            // 
            this.galleryContainer2.BackgroundStyle.Class = "RibbonFileMenuColumnTwoContainer";
            this.galleryContainer2.EnableGalleryPopup = false;
            this.galleryContainer2.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.galleryContainer2.MinimumSize = new System.Drawing.Size(180, 240);
            this.galleryContainer2.MultiLine = false;
            this.galleryContainer2.Name = "galleryContainer2";
            this.galleryContainer2.PopupUsesStandardScrollbars = false;
            // 
            // labelItem1
            // 
            this.labelItem1.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem1.BorderType = DevComponents.DotNetBar.eBorderType.DoubleLine;
            this.labelItem1.CanCustomize = false;
            this.labelItem1.Name = "labelItem1";
            // 
            // ribbonControl
            // 
            this.ribbonControl.CaptionVisible = true;
            this.ribbonControl.AutoUpdatePadding = false;
            this.ribbonControl.Controls.Add(this.ribbonPanel1);
            this.ribbonControl.Controls.Add(this.ribbonPanel2);
            resources.ApplyResources(this.ribbonControl, "ribbonControl");
            this.ribbonControl.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonTabItemPreview,
            this.ribbonTabItemDisplay});
            this.ribbonControl.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.QuickToolbarItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.office2007StartButton2});
            this.ribbonControl.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonControl.TabGroupHeight = 14;
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonPanel1.Controls.Add(this.ribbonBarClosePreview);
            this.ribbonPanel1.Controls.Add(this.ribbonBarScale);
            this.ribbonPanel1.Controls.Add(this.ribbonBarPrintContent);
            this.ribbonPanel1.Controls.Add(this.ribbonBarPrint);
            this.ribbonPanel1.Controls.Add(this.ribbonBarMargins);
            this.ribbonPanel1.Controls.Add(this.ribbonBarPaper);
            this.ribbonPanel1.Controls.Add(this.ribbonBarOrient);
            resources.ApplyResources(this.ribbonPanel1, "ribbonPanel1");
            this.ribbonPanel1.Name = "ribbonPanel1";
            // 
            // ribbonBarClosePreview
            // 
            this.ribbonBarClosePreview.AutoOverflowEnabled = true;
            this.ribbonBarClosePreview.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemClose});
            this.ribbonBarClosePreview.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonBarClosePreview, "ribbonBarClosePreview");
            this.ribbonBarClosePreview.Name = "ribbonBarClosePreview";
            this.ribbonBarClosePreview.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBarClosePreview.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItemClose
            // 
            this.buttonItemClose.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemClose.Image = global::OblaLio.Properties.Resources.Close24;
            this.buttonItemClose.ImagePaddingHorizontal = 8;
            this.buttonItemClose.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemClose.Name = "buttonItemClose";
            this.buttonItemClose.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemClose, "buttonItemClose");
            this.buttonItemClose.Click += new System.EventHandler(this.buttonItemClose_Click);
            // 
            // ribbonBarScale
            // 
            this.ribbonBarScale.AutoOverflowEnabled = true;
            this.ribbonBarScale.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer7});
            this.ribbonBarScale.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonBarScale, "ribbonBarScale");
            this.ribbonBarScale.Name = "ribbonBarScale";
            this.ribbonBarScale.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBarScale.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // itemContainer7
            // 
            this.itemContainer7.ItemSpacing = 2;
            this.itemContainer7.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer7.Name = "itemContainer7";
            this.itemContainer7.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.checkBoxItemScaleFit,
            this.itemContainer4});
            this.itemContainer7.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // checkBoxItemScaleFit
            // 
            this.checkBoxItemScaleFit.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxItemScaleFit.Name = "checkBoxItemScaleFit";
            resources.ApplyResources(this.checkBoxItemScaleFit, "checkBoxItemScaleFit");
            this.checkBoxItemScaleFit.Click += new System.EventHandler(this.checkBoxItemScaleFit_Click);
            // 
            // itemContainer4
            // 
            this.itemContainer4.Name = "itemContainer4";
            this.itemContainer4.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.checkBoxItemScaleScale,
            this.comboBoxItemScale});
            // 
            // checkBoxItemScaleScale
            // 
            this.checkBoxItemScaleScale.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxItemScaleScale.Name = "checkBoxItemScaleScale";
            resources.ApplyResources(this.checkBoxItemScaleScale, "checkBoxItemScaleScale");
            this.checkBoxItemScaleScale.Click += new System.EventHandler(this.checkBoxItemScaleScale_Click);
            // 
            // comboBoxItemScale
            // 
            this.comboBoxItemScale.DropDownHeight = 106;
            this.comboBoxItemScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBoxItemScale.Name = "comboBoxItemScale";
            // 
            // ribbonBarPrintContent
            // 
            this.ribbonBarPrintContent.AutoOverflowEnabled = true;
            this.ribbonBarPrintContent.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer3});
            this.ribbonBarPrintContent.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonBarPrintContent, "ribbonBarPrintContent");
            this.ribbonBarPrintContent.Name = "ribbonBarPrintContent";
            this.ribbonBarPrintContent.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBarPrintContent.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // itemContainer3
            // 
            this.itemContainer3.ItemSpacing = 2;
            this.itemContainer3.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer3.Name = "itemContainer3";
            this.itemContainer3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.checkBoxItemContentScene,
            this.checkBoxItemContentExtents});
            this.itemContainer3.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // checkBoxItemContentScene
            // 
            this.checkBoxItemContentScene.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxItemContentScene.Name = "checkBoxItemContentScene";
            resources.ApplyResources(this.checkBoxItemContentScene, "checkBoxItemContentScene");
            this.checkBoxItemContentScene.Click += new System.EventHandler(this.checkBoxItemContentScene_Click);
            // 
            // checkBoxItemContentExtents
            // 
            this.checkBoxItemContentExtents.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxItemContentExtents.Name = "checkBoxItemContentExtents";
            resources.ApplyResources(this.checkBoxItemContentExtents, "checkBoxItemContentExtents");
            this.checkBoxItemContentExtents.Click += new System.EventHandler(this.checkBoxItemContentExtents_Click);
            // 
            // ribbonBarPrint
            // 
            this.ribbonBarPrint.AutoOverflowEnabled = true;
            this.ribbonBarPrint.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemPrint,
            this.buttonItemPrintSettings});
            this.ribbonBarPrint.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonBarPrint, "ribbonBarPrint");
            this.ribbonBarPrint.Name = "ribbonBarPrint";
            this.ribbonBarPrint.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBarPrint.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItemPrint
            // 
            this.buttonItemPrint.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemPrint.Image = global::OblaLio.Properties.Resources.Print32;
            this.buttonItemPrint.ImagePaddingHorizontal = 8;
            this.buttonItemPrint.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemPrint.Name = "buttonItemPrint";
            this.buttonItemPrint.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemPrint, "buttonItemPrint");
            this.buttonItemPrint.Click += new System.EventHandler(this.buttonItemPrint_Click);
            // 
            // buttonItemPrintSettings
            // 
            this.buttonItemPrintSettings.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemPrintSettings.Image = global::OblaLio.Properties.Resources.PrintOptions32;
            this.buttonItemPrintSettings.ImagePaddingHorizontal = 8;
            this.buttonItemPrintSettings.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemPrintSettings.Name = "buttonItemPrintSettings";
            this.buttonItemPrintSettings.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemPrintSettings, "buttonItemPrintSettings");
            this.buttonItemPrintSettings.Click += new System.EventHandler(this.buttonItemPrintSettings_Click);
            // 
            // ribbonBarMargins
            // 
            this.ribbonBarMargins.AutoOverflowEnabled = true;
            this.ribbonBarMargins.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemMarginsSeparator,
            this.itemContainer16,
            this.itemContainer10,
            this.itemContainer19,
            this.itemContainer13});
            this.ribbonBarMargins.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonBarMargins, "ribbonBarMargins");
            this.ribbonBarMargins.Name = "ribbonBarMargins";
            this.ribbonBarMargins.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBarMargins.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItemMarginsSeparator
            // 
            this.buttonItemMarginsSeparator.AccessibleRole = System.Windows.Forms.AccessibleRole.Separator;
            this.buttonItemMarginsSeparator.BeginGroup = true;
            this.buttonItemMarginsSeparator.Enabled = false;
            this.buttonItemMarginsSeparator.ImagePaddingHorizontal = 0;
            this.buttonItemMarginsSeparator.ImagePaddingVertical = 0;
            this.buttonItemMarginsSeparator.Name = "buttonItemMarginsSeparator";
            resources.ApplyResources(this.buttonItemMarginsSeparator, "buttonItemMarginsSeparator");
            // 
            // itemContainer16
            // 
            this.itemContainer16.ItemSpacing = 13;
            this.itemContainer16.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer16.Name = "itemContainer16";
            this.itemContainer16.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer18,
            this.itemContainer17});
            this.itemContainer16.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // itemContainer18
            // 
            this.itemContainer18.Name = "itemContainer18";
            this.itemContainer18.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItemMarginTop});
            // 
            // labelItemMarginTop
            // 
            this.labelItemMarginTop.Name = "labelItemMarginTop";
            resources.ApplyResources(this.labelItemMarginTop, "labelItemMarginTop");
            // 
            // itemContainer17
            // 
            this.itemContainer17.Name = "itemContainer17";
            this.itemContainer17.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItemMarginLeft});
            // 
            // labelItemMarginLeft
            // 
            this.labelItemMarginLeft.Name = "labelItemMarginLeft";
            resources.ApplyResources(this.labelItemMarginLeft, "labelItemMarginLeft");
            // 
            // itemContainer10
            // 
            this.itemContainer10.ItemSpacing = 5;
            this.itemContainer10.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer10.Name = "itemContainer10";
            this.itemContainer10.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer11,
            this.itemContainer12});
            this.itemContainer10.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // itemContainer11
            // 
            this.itemContainer11.Name = "itemContainer11";
            this.itemContainer11.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.textBoxItemMarginTop});
            // 
            // textBoxItemMarginTop
            // 
            this.textBoxItemMarginTop.Name = "textBoxItemMarginTop";
            this.textBoxItemMarginTop.TextBoxWidth = 65;
            resources.ApplyResources(this.textBoxItemMarginTop, "textBoxItemMarginTop");
            this.textBoxItemMarginTop.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // itemContainer12
            // 
            this.itemContainer12.Name = "itemContainer12";
            this.itemContainer12.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.textBoxItemMarginLeft});
            // 
            // textBoxItemMarginLeft
            // 
            this.textBoxItemMarginLeft.Name = "textBoxItemMarginLeft";
            this.textBoxItemMarginLeft.TextBoxWidth = 65;
            resources.ApplyResources(this.textBoxItemMarginLeft, "textBoxItemMarginLeft");
            this.textBoxItemMarginLeft.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // itemContainer19
            // 
            this.itemContainer19.ItemSpacing = 13;
            this.itemContainer19.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer19.Name = "itemContainer19";
            this.itemContainer19.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer20,
            this.itemContainer21});
            this.itemContainer19.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // itemContainer20
            // 
            this.itemContainer20.Name = "itemContainer20";
            this.itemContainer20.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItemMarginBottom});
            // 
            // labelItemMarginBottom
            // 
            this.labelItemMarginBottom.Name = "labelItemMarginBottom";
            this.labelItemMarginBottom.PaddingLeft = 4;
            resources.ApplyResources(this.labelItemMarginBottom, "labelItemMarginBottom");
            // 
            // itemContainer21
            // 
            this.itemContainer21.Name = "itemContainer21";
            this.itemContainer21.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItemMarginRight});
            // 
            // labelItemMarginRight
            // 
            this.labelItemMarginRight.Name = "labelItemMarginRight";
            this.labelItemMarginRight.PaddingLeft = 4;
            resources.ApplyResources(this.labelItemMarginRight, "labelItemMarginRight");
            // 
            // itemContainer13
            // 
            this.itemContainer13.ItemSpacing = 5;
            this.itemContainer13.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer13.Name = "itemContainer13";
            this.itemContainer13.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer14,
            this.itemContainer15});
            this.itemContainer13.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // itemContainer14
            // 
            this.itemContainer14.Name = "itemContainer14";
            this.itemContainer14.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.textBoxItemMarginBottom});
            // 
            // textBoxItemMarginBottom
            // 
            this.textBoxItemMarginBottom.Name = "textBoxItemMarginBottom";
            this.textBoxItemMarginBottom.TextBoxWidth = 65;
            resources.ApplyResources(this.textBoxItemMarginBottom, "textBoxItemMarginBottom");
            this.textBoxItemMarginBottom.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // itemContainer15
            // 
            this.itemContainer15.Name = "itemContainer15";
            this.itemContainer15.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.textBoxItemMarginRight});
            // 
            // textBoxItemMarginRight
            // 
            this.textBoxItemMarginRight.Name = "textBoxItemMarginRight";
            this.textBoxItemMarginRight.TextBoxWidth = 65;
            resources.ApplyResources(this.textBoxItemMarginRight, "textBoxItemMarginRight");
            this.textBoxItemMarginRight.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // ribbonBarPaper
            // 
            this.ribbonBarPaper.AutoOverflowEnabled = true;
            this.ribbonBarPaper.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer8});
            this.ribbonBarPaper.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonBarPaper, "ribbonBarPaper");
            this.ribbonBarPaper.Name = "ribbonBarPaper";
            this.ribbonBarPaper.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBarPaper.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // itemContainer8
            // 
            this.itemContainer8.Name = "itemContainer8";
            this.itemContainer8.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemPaperOrientation,
            this.buttonItemPaperSize});
            this.itemContainer8.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItemPaperOrientation
            // 
            this.buttonItemPaperOrientation.AutoExpandOnClick = true;
            this.buttonItemPaperOrientation.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemPaperOrientation.Image = global::OblaLio.Properties.Resources.PaperOrientation32;
            this.buttonItemPaperOrientation.ImagePaddingHorizontal = 8;
            this.buttonItemPaperOrientation.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemPaperOrientation.Name = "buttonItemPaperOrientation";
            this.buttonItemPaperOrientation.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemPaperOrientationPortrait,
            this.buttonItemPaperorientationLandscape});
            this.buttonItemPaperOrientation.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemPaperOrientation, "buttonItemPaperOrientation");
            this.buttonItemPaperOrientation.PopupShowing += new System.EventHandler(this.buttonItemPaperOrientation_PopupShowing);
            // 
            // buttonItemPaperOrientationPortrait
            // 
            this.buttonItemPaperOrientationPortrait.Image = global::OblaLio.Properties.Resources.PaperPortrait32;
            this.buttonItemPaperOrientationPortrait.ImagePaddingHorizontal = 8;
            this.buttonItemPaperOrientationPortrait.Name = "buttonItemPaperOrientationPortrait";
            resources.ApplyResources(this.buttonItemPaperOrientationPortrait, "buttonItemPaperOrientationPortrait");
            this.buttonItemPaperOrientationPortrait.Click += new System.EventHandler(this.buttonItemPaperOrientationPortrait_Click);
            // 
            // buttonItemPaperorientationLandscape
            // 
            this.buttonItemPaperorientationLandscape.Image = global::OblaLio.Properties.Resources.PaperLandscape32;
            this.buttonItemPaperorientationLandscape.ImagePaddingHorizontal = 8;
            this.buttonItemPaperorientationLandscape.Name = "buttonItemPaperorientationLandscape";
            resources.ApplyResources(this.buttonItemPaperorientationLandscape, "buttonItemPaperorientationLandscape");
            this.buttonItemPaperorientationLandscape.Click += new System.EventHandler(this.buttonItemPaperorientationLandscape_Click);
            // 
            // buttonItemPaperSize
            // 
            this.buttonItemPaperSize.AutoExpandOnClick = true;
            this.buttonItemPaperSize.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemPaperSize.Image = global::OblaLio.Properties.Resources.PaperSize32;
            this.buttonItemPaperSize.ImagePaddingHorizontal = 8;
            this.buttonItemPaperSize.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemPaperSize.Name = "buttonItemPaperSize";
            this.buttonItemPaperSize.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.paperSizeItemsContainer,
            this.buttonItemMorePaperSizes});
            this.buttonItemPaperSize.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemPaperSize, "buttonItemPaperSize");
            this.buttonItemPaperSize.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.buttonItemPaperSize_PopupOpen);
            // 
            // paperSizeItemsContainer
            // 
            this.paperSizeItemsContainer.ItemSpacing = 3;
            this.paperSizeItemsContainer.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.paperSizeItemsContainer.Name = "paperSizeItemsContainer";
            // 
            // buttonItemMorePaperSizes
            // 
            this.buttonItemMorePaperSizes.BeginGroup = true;
            this.buttonItemMorePaperSizes.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemMorePaperSizes.Image = global::OblaLio.Properties.Resources.PaperSize32;
            this.buttonItemMorePaperSizes.ImagePaddingHorizontal = 8;
            this.buttonItemMorePaperSizes.Name = "buttonItemMorePaperSizes";
            resources.ApplyResources(this.buttonItemMorePaperSizes, "buttonItemMorePaperSizes");
            this.buttonItemMorePaperSizes.Click += new System.EventHandler(this.buttonItemMorePaperSizes_Click);
            // 
            // ribbonBarOrient
            // 
            this.ribbonBarOrient.AutoOverflowEnabled = true;
            this.ribbonBarOrient.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer5,
            this.itemContainer6});
            this.ribbonBarOrient.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonBarOrient, "ribbonBarOrient");
            this.ribbonBarOrient.Name = "ribbonBarOrient";
            this.ribbonBarOrient.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBarOrient.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // itemContainer5
            // 
            this.itemContainer5.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Horizontal;
            this.itemContainer5.Name = "itemContainer5";
            this.itemContainer5.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemViewPan,
            this.buttonItemViewZoom,
            this.buttonItemNavigate});
            this.itemContainer5.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItemViewPan
            // 
            this.buttonItemViewPan.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemViewPan.Image = global::OblaLio.Properties.Resources.PanView;
            this.buttonItemViewPan.ImagePaddingHorizontal = 8;
            this.buttonItemViewPan.Name = "buttonItemViewPan";
            this.buttonItemViewPan.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemViewPan, "buttonItemViewPan");
            // 
            // buttonItemViewZoom
            // 
            this.buttonItemViewZoom.AutoExpandOnClick = true;
            this.buttonItemViewZoom.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemViewZoom.Image = global::OblaLio.Properties.Resources.Zoom32;
            this.buttonItemViewZoom.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemViewZoom.ImagePaddingHorizontal = 8;
            this.buttonItemViewZoom.Name = "buttonItemViewZoom";
            this.buttonItemViewZoom.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemZoomExtents,
            this.buttonItemZoomBoxIn,
            this.buttonItemZoomIn,
            this.buttonItemZoomOut});
            this.buttonItemViewZoom.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemViewZoom, "buttonItemViewZoom");
            // 
            // buttonItemZoomExtents
            // 
            this.buttonItemZoomExtents.ImagePaddingHorizontal = 8;
            this.buttonItemZoomExtents.Name = "buttonItemZoomExtents";
            resources.ApplyResources(this.buttonItemZoomExtents, "buttonItemZoomExtents");
            this.buttonItemZoomExtents.Click += new System.EventHandler(this.buttonItemZoomExtents_Click);
            // 
            // buttonItemZoomBoxIn
            // 
            this.buttonItemZoomBoxIn.ImagePaddingHorizontal = 8;
            this.buttonItemZoomBoxIn.Name = "buttonItemZoomBoxIn";
            resources.ApplyResources(this.buttonItemZoomBoxIn, "buttonItemZoomBoxIn");
            this.buttonItemZoomBoxIn.Click += new System.EventHandler(this.buttonItemZoomBoxIn_Click);
            // 
            // buttonItemZoomIn
            // 
            this.buttonItemZoomIn.ImagePaddingHorizontal = 8;
            this.buttonItemZoomIn.Name = "buttonItemZoomIn";
            resources.ApplyResources(this.buttonItemZoomIn, "buttonItemZoomIn");
            this.buttonItemZoomIn.Click += new System.EventHandler(this.buttonItemZoomIn_Click);
            // 
            // buttonItemZoomOut
            // 
            this.buttonItemZoomOut.ImagePaddingHorizontal = 8;
            this.buttonItemZoomOut.Name = "buttonItemZoomOut";
            resources.ApplyResources(this.buttonItemZoomOut, "buttonItemZoomOut");
            this.buttonItemZoomOut.Click += new System.EventHandler(this.buttonItemZoomOut_Click);
            // 
            // itemContainer9
            // 
            this.itemContainer9.Name = "itemContainer9";
            this.itemContainer9.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItemNavigate
            // 
            this.buttonItemNavigate.AutoExpandOnClick = true;
            this.buttonItemNavigate.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemNavigate.Image = global::OblaLio.Properties.Resources.Navigate32;
            this.buttonItemNavigate.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemNavigate.ImagePaddingHorizontal = 8;
            this.buttonItemNavigate.Name = "buttonItemNavigate";
            this.buttonItemNavigate.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer9});
            this.buttonItemNavigate.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemNavigate, "buttonItemNavigate");
            // 
            // itemContainer6
            // 
            this.itemContainer6.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer6.Name = "itemContainer6";
            this.itemContainer6.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemNextPage,
            this.buttonItemPrevPage});
            this.itemContainer6.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItemNextPage
            // 
            this.buttonItemNextPage.Image = global::OblaLio.Properties.Resources.NextPage16;
            this.buttonItemNextPage.ImagePaddingHorizontal = 8;
            this.buttonItemNextPage.Name = "buttonItemNextPage";
            resources.ApplyResources(this.buttonItemNextPage, "buttonItemNextPage");
            // 
            // buttonItemPrevPage
            // 
            this.buttonItemPrevPage.Image = global::OblaLio.Properties.Resources.PrevPage16;
            this.buttonItemPrevPage.ImagePaddingHorizontal = 8;
            this.buttonItemPrevPage.Name = "buttonItemPrevPage";
            resources.ApplyResources(this.buttonItemPrevPage, "buttonItemPrevPage");
            // 
            // ribbonPanel2
            // 
            this.ribbonPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonPanel2.Controls.Add(this.ribbonBarShow);
            resources.ApplyResources(this.ribbonPanel2, "ribbonPanel2");
            this.ribbonPanel2.Name = "ribbonPanel2";
            // 
            // ribbonBarShow
            // 
            this.ribbonBarShow.AutoOverflowEnabled = true;
            resources.ApplyResources(this.ribbonBarShow, "ribbonBarShow");
            this.ribbonBarShow.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.checkBoxItemShowMargins,
            this.checkBoxItemOutlinePrintableArea,
            this.checkBoxItemShowRuler});
            this.ribbonBarShow.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ribbonBarShow.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBarShow.Name = "ribbonBarShow";
            this.ribbonBarShow.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBarShow.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // checkBoxItemShowMargins
            // 
            this.checkBoxItemShowMargins.Name = "checkBoxItemShowMargins";
            resources.ApplyResources(this.checkBoxItemShowMargins, "checkBoxItemShowMargins");
            this.checkBoxItemShowMargins.Click += new System.EventHandler(this.checkBoxItemShowMargins_Click);
            // 
            // checkBoxItemOutlinePrintableArea
            // 
            this.checkBoxItemOutlinePrintableArea.Name = "checkBoxItemOutlinePrintableArea";
            resources.ApplyResources(this.checkBoxItemOutlinePrintableArea, "checkBoxItemOutlinePrintableArea");
            this.checkBoxItemOutlinePrintableArea.Click += new System.EventHandler(this.checkBoxItemOutlinePrintableArea_Click);
            // 
            // checkBoxItemShowRuler
            // 
            this.checkBoxItemShowRuler.Name = "checkBoxItemShowRuler";
            resources.ApplyResources(this.checkBoxItemShowRuler, "checkBoxItemShowRuler");
            // 
            // ribbonTabItemPreview
            // 
            this.ribbonTabItemPreview.Checked = true;
            this.ribbonTabItemPreview.ImagePaddingHorizontal = 8;
            this.ribbonTabItemPreview.Name = "ribbonTabItemPreview";
            this.ribbonTabItemPreview.Panel = this.ribbonPanel1;
            resources.ApplyResources(this.ribbonTabItemPreview, "ribbonTabItemPreview");
            // 
            // ribbonTabItemDisplay
            // 
            this.ribbonTabItemDisplay.ImagePaddingHorizontal = 8;
            this.ribbonTabItemDisplay.Name = "ribbonTabItemDisplay";
            this.ribbonTabItemDisplay.Panel = this.ribbonPanel2;
            resources.ApplyResources(this.ribbonTabItemDisplay, "ribbonTabItemDisplay");
            // 
            // office2007StartButton2
            // 
            this.office2007StartButton2.AutoExpandOnClick = true;
            this.office2007StartButton2.CanCustomize = false;
            this.office2007StartButton2.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.office2007StartButton2.HoverImage = global::OblaLio.Properties.Resources.ApplicationButton_hover_Blue;
            this.office2007StartButton2.Image = global::OblaLio.Properties.Resources.ApplicationButton_idle_Blue;
            this.office2007StartButton2.ImagePaddingHorizontal = 2;
            this.office2007StartButton2.ImagePaddingVertical = 2;
            this.office2007StartButton2.Name = "office2007StartButton2";
            this.office2007StartButton2.PressedImage = global::OblaLio.Properties.Resources.ApplicationButton_pressed_Blue;
            this.office2007StartButton2.ShowSubItems = false;
            this.office2007StartButton2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer1});
            resources.ApplyResources(this.office2007StartButton2, "office2007StartButton2");
            // 
            // itemContainer1
            // 
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemClosePreview});
            // 
            // buttonItemClosePreview
            // 
            this.buttonItemClosePreview.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemClosePreview.Image = global::OblaLio.Properties.Resources.Close32;
            this.buttonItemClosePreview.ImagePaddingHorizontal = 8;
            this.buttonItemClosePreview.Name = "buttonItemClosePreview";
            resources.ApplyResources(this.buttonItemClosePreview, "buttonItemClosePreview");
            this.buttonItemClosePreview.Click += new System.EventHandler(this.buttonItemClosePreview_Click);
            // 
            // statusBar
            // 
            resources.ApplyResources(this.statusBar, "statusBar");
            this.statusBar.AccessibleRole = System.Windows.Forms.AccessibleRole.StatusBar;
            this.statusBar.AntiAlias = true;
            this.statusBar.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.statusBar.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Office2007;
            this.statusBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItemStatus,
            this.labelItemSelectedPrinter});
            this.statusBar.ItemSpacing = 1;
            this.statusBar.Name = "statusBar";
            this.statusBar.PaddingBottom = 0;
            this.statusBar.PaddingLeft = 0;
            this.statusBar.PaddingRight = 0;
            this.statusBar.PaddingTop = 5;
            this.statusBar.Stretch = true;
            this.statusBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.statusBar.TabStop = false;
            // 
            // labelItemStatus
            // 
            this.labelItemStatus.BackColor = System.Drawing.Color.Transparent;
            this.labelItemStatus.Name = "labelItemStatus";
            this.labelItemStatus.PaddingLeft = 5;
            resources.ApplyResources(this.labelItemStatus, "labelItemStatus");
            this.labelItemStatus.Width = 250;
            // 
            // labelItemSelectedPrinter
            // 
            this.labelItemSelectedPrinter.BeginGroup = true;
            this.labelItemSelectedPrinter.Name = "labelItemSelectedPrinter";
            this.labelItemSelectedPrinter.PaddingLeft = 5;
            this.labelItemSelectedPrinter.Stretch = true;
            resources.ApplyResources(this.labelItemSelectedPrinter, "labelItemSelectedPrinter");
            this.labelItemSelectedPrinter.Width = 200;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel1.Controls.Add(this.printPreviewControl);
            this.panel1.Name = "panel1";
            // 
            // printPreviewControl
            // 
            this.printPreviewControl.AutoZoom = true;
            this.printPreviewControl.Columns = 1;
            resources.ApplyResources(this.printPreviewControl, "printPreviewControl");
            this.printPreviewControl.Document = null;
            this.printPreviewControl.Name = "printPreviewControl";
            this.printPreviewControl.Rows = 1;
            this.printPreviewControl.StartPage = 0;
            this.printPreviewControl.UseAntiAlias = false;
            this.printPreviewControl.Zoom = 1D;
            // 
            // PrintPreview
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.ribbonControl);
            this.MinimizeBox = false;
            this.Name = "PrintPreview";
            this.ShowInTaskbar = false;
            this.ribbonControl.ResumeLayout(false);
            this.ribbonControl.PerformLayout();
            this.ribbonPanel1.ResumeLayout(false);
            this.ribbonPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBar)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
