using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The print dialog: the printer to print on, and the print options (copies, orientation,
    /// margins, paper, content, scale, shaded quality, sheet range, image and PDF) in a property
    /// grid. OK takes the options into the print settings and updates the preview that opened the
    /// dialog; in print mode it then prints the scene, first telling OnDebugPrint the settings
    /// printed with (the main window journals them). Cancel leaves the settings as they were.
    /// </summary>
    public class PrintControl : Form
    {
        /// <summary>
        /// Raised with the print's settings (a ValidatePrintCommandData) just before a print.
        /// </summary>
        public static event EventHandler OnDebugPrint;

        private readonly GraphicsScene scene;
        private readonly PrintPreview preview;
        private readonly bool isPrint;
        private readonly PrintOptions options;
        private readonly ComboBox printerBox;
        private readonly PropertyGrid grid;

        /// <summary>
        /// Without a scene the scene to print is printed; the preview may be null.
        /// </summary>
        public PrintControl(GraphicsScene scene, PrintPreview preview, bool isPrint)
        {
            this.scene = scene ?? GraphicsSceneContext.SceneToPrint;
            this.preview = preview;
            this.isPrint = isPrint;

            options = new PrintOptions(this);

            Text = isPrint ? "Print" : "Print Settings";
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new System.Drawing.Size(360, 420);

            printerBox = new ComboBox();
            printerBox.Dock = DockStyle.Top;
            printerBox.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (string printerName in PrinterSettings.InstalledPrinters)
                printerBox.Items.Add(printerName);
            printerBox.SelectedItem = options.PrinterSettings.PrinterName;
            printerBox.SelectedIndexChanged += PrinterBox_SelectedIndexChanged;

            grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            grid.ToolbarVisible = false;
            grid.PropertySort = PropertySort.NoSort;
            grid.SelectedObject = options;

            Button okButton = new Button();
            okButton.Text = isPrint ? "Print" : "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.Click += OkButton_Click;
            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.AutoSize = true;
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);

            Controls.Add(grid);
            Controls.Add(printerBox);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// Shows the options again after one of them changed others (margins raised to the
        /// printer's minimums, a new orientation, a new scale).
        /// </summary>
        internal void InvalidateGrid()
        {
            grid.Refresh();
        }

        /// <summary>
        /// Another printer: the paper, copies and minimum margins are read again from it.
        /// </summary>
        private void PrinterBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            options.PrinterSettings.PrinterName = (string)printerBox.SelectedItem;
            options.UpdateSettings();
            InvalidateGrid();
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            ApplyOptions();
            if (preview != null)
                preview.UpdatePreview();
            if (isPrint)
                Print();
        }

        /// <summary>
        /// Takes the edited options into the print settings of the context and the print
        /// document's page settings.
        /// </summary>
        private void ApplyOptions()
        {
            options.PrinterSettings.Copies = options.Copies;
            GraphicsSceneContext.PrintOrientation = options.PrintOrientation;
            GraphicsSceneContext.PaperSize = options.PaperSize;
            GraphicsSceneContext.PrintMargins = new PrintMargins(options.printMargins);
            PageSettings pageSettings = GraphicsSceneContext.PageSettings;
            pageSettings.Landscape = options.PrintOrientation == PrintOrientation.Landscape;
            pageSettings.PaperSize = options.PaperSize;
            pageSettings.Margins = options.printMargins.ToPageMargins();
            GraphicsSceneContext.PrintContent = options.PrintContent;
            GraphicsSceneContext.PrintScale.IsScaleToFit = options.printScale.IsScaleToFit;
            GraphicsSceneContext.PrintScale.ScaleText = options.printScale.ScaleText;
            GraphicsSceneContext.PrintScale.Scale = options.printScale.Scale;
            GraphicsSceneContext.ShadedQuality.Dpi = options.shadedQuality.Dpi;
            UserSettings.Default.OverlayVectorEdges = options.overlayEdges;
            GraphicsSceneContext.PrintDrawingSheetRange = options.PrintDrawingSheetRange;
            GraphicsSceneContext.PrintToPdf = options.PrintToPdf;
            GraphicsSceneContext.PrintAsImage = options.PrintAsImage;
        }

        /// <summary>
        /// Prints the scene with the settings taken, through a standard print controller (the
        /// preview may have the document drawing into its pages); the document's controller is put
        /// back afterwards.
        /// </summary>
        private void Print()
        {
            EventHandler debugPrint = OnDebugPrint;
            if (debugPrint != null)
            {
                ValidatePrintCommandData data = new ValidatePrintCommandData();
                data.PrintContent = GraphicsSceneContext.PrintContent;
                data.PrintScale = GraphicsSceneContext.PrintScale;
                data.PrintMargins = GraphicsSceneContext.PrintMargins;
                data.PaperSize = GraphicsSceneContext.PageSettings.PaperSize;
                data.Margins = GraphicsSceneContext.PageSettings.Margins;
                data.PrintOrientation = GraphicsSceneContext.PrintOrientation;
                data.ShadedQuality = GraphicsSceneContext.ShadedQuality;
                debugPrint(this, data);
            }

            PrintDocument document = GraphicsSceneContext.PrintDocument;
            PrintController previousController = document.PrintController;
            GraphicsSceneContext.SceneToPrint = scene;
            try
            {
                document.PrintController = new StandardPrintController();
                document.Print();
            }
            finally
            {
                document.PrintController = previousController;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                options.Dispose();
            base.Dispose(disposing);
        }
    }
}
