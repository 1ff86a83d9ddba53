using System.Drawing.Printing;
using OblaLio.Journal;
using OblaLio.UserInterface;
using OblaLio.Xml.Serialization;

namespace OblaLio.Commands
{
    /// <summary>
    /// A debugging command that follows prints: when the user prints a view, the print's settings are written to
    /// the journal (<c>DebugValidatePrintCommand("xml")</c>); when the journal is replayed, the view is printed
    /// again with those settings, to pages kept in memory (no printer is used), so that replay goes through the
    /// same print.
    /// </summary>
    public static class DebugValidatePrintCommand
    {
        /// <param name="view">the view printed</param>
        /// <param name="data">the print's settings</param>
        /// <param name="replaying">true when a journal replays the print; false when the user prints</param>
        public static void Execute(GraphicsScene view, ValidatePrintCommandData data, bool replaying)
        {
            if (data == null)
                return;
            if (!replaying)
            {
                JournalManager.Instance.WriteJournalStepLine(string.Empty, "DebugValidatePrintCommand",
                    XmlNoNamespaceWriter.ToXmlString<ValidatePrintCommandData>(data));
                return;
            }
            if (view == null)
                return;

            GraphicsSceneContext.SceneToPrint = view;
            GraphicsSceneContext.PrintContent = data.PrintContent;
            GraphicsSceneContext.PrintMargins = data.PrintMargins;
            GraphicsSceneContext.PrintOrientation = data.PrintOrientation;
            if (data.PaperSize != null)
                GraphicsSceneContext.PageSettings.PaperSize = data.PaperSize;
            if (data.Margins != null)
                GraphicsSceneContext.PageSettings.Margins = data.Margins;

            PrintDocument document = GraphicsSceneContext.PrintDocument;
            PrintController previousController = document.PrintController;
            try
            {
                document.PrintController = new PreviewPrintController();
                document.Print();
            }
            finally
            {
                document.PrintController = previousController;
            }
        }
    }
}
