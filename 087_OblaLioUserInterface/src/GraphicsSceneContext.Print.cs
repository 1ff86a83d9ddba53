using System.Drawing.Printing;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
  public partial class GraphicsSceneContext
  {
    /// <summary>
    /// Whether the printer status query is running; print commands stay disabled until it ends.
    /// </summary>
    public static bool IsQueryPrinterRunning
    {
      get
      {
        lock (queryPrinterLock)
          return queryPrinterRunning;
      }
    }

    /// <summary>
    /// Prints the scene, previews it, or sets the page up, as the action says. Each page is drawn by
    /// the scene's print path (GraphicsScene.PrintPage) into the print document's GDI+ graphics. The
    /// debug print goes without a dialog to the debug printer, or into the debug print file when one
    /// is named.
    /// </summary>
    public static void Print(PrintAction action, GraphicsScene scene)
    {
      if (scene == null)
        return;

      printAction = action;
      sceneToPrint = scene;
      EnsurePrintDocument();

      switch (action)
      {
        case PrintAction.Print:
          using (PrintDialog dialog = new PrintDialog())
          {
            dialog.Document = printDocument;
            dialog.UseEXDialog = true;
            if (dialog.ShowDialog() == DialogResult.OK)
              printDocument.Print();
          }
          break;

        case PrintAction.Preview:
          using (PrintPreviewDialog dialog = new PrintPreviewDialog())
          {
            dialog.Document = printDocument;
            dialog.ShowDialog();
          }
          break;

        case PrintAction.Settings:
          using (PageSetupDialog dialog = new PageSetupDialog())
          {
            dialog.Document = printDocument;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
              pageSettings = printDocument.DefaultPageSettings;
              printOrientation = pageSettings.Landscape ? PrintOrientation.Landscape : PrintOrientation.Portrait;
              defaultPaperSize = pageSettings.PaperSize;
            }
          }
          break;

        case PrintAction.DebugPrint:
          if (!string.IsNullOrEmpty(DebugPrinterName))
            printDocument.PrinterSettings.PrinterName = DebugPrinterName;
          if (!string.IsNullOrEmpty(DebugPrintNameImageFilePath))
          {
            printDocument.PrinterSettings.PrintToFile = true;
            printDocument.PrinterSettings.PrintFileName = DebugPrintNameImageFilePath;
          }
          printDocument.PrintController = new StandardPrintController();
          printDocument.Print();
          break;
      }
    }

    /// <summary>
    /// The print document, made at the first print: it takes the default printer's settings, and the
    /// orientation and paper size chosen before.
    /// </summary>
    private static void EnsurePrintDocument()
    {
      if (printDocument == null)
      {
        printDocument = new PrintDocument();
        printDocument.PrintPage += PrintDocument_PrintPage;
        printerSettings = printDocument.PrinterSettings;
        currentPrinterName = printerSettings.PrinterName;
        isPrintReady = printerSettings.IsValid;
        pageSettings = printDocument.DefaultPageSettings;
      }
      if (printOrientation != PrintOrientation.Unknown)
        pageSettings.Landscape = printOrientation == PrintOrientation.Landscape;
      if (defaultPaperSize != null)
        pageSettings.PaperSize = defaultPaperSize;
    }

    /// <summary>
    /// One page: the scene to print draws itself into the page's graphics; a failed page cancels
    /// the print.
    /// </summary>
    private static void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
    {
      e.HasMorePages = false;
      if (sceneToPrint == null)
      {
        e.Cancel = true;
        return;
      }
      GdiGraphics graphics = new GdiGraphics(e.Graphics);
      if (!sceneToPrint.PrintPage(graphics, new GdiPageSettings(e.PageSettings), ShadedQuality))
        e.Cancel = true;
    }
  }
}
