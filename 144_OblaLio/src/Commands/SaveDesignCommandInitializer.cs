/*
 * Builds a save-design command from stored options, with file type and path read from the options
 * at construction. GetCommand uses the export constructor, with deepExport and exportDataType,
 * only when a part to export was given; otherwise it saves the whole design. Both paths use
 * InteractionWindow.ActiveWindow at the time of the call, not the window passed in.
 */
using OblaLio.Modeler;
using OblaLio.TranslatorUtilities;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
  public class SaveDesignCommandInitializer : ScriptSaveCommandInitializer
  {
    private readonly SaveDesignOptions options;
    private readonly IPart partToExport;
    private readonly bool deepExport;
    private readonly ExportDataType exportDataType;
    private readonly FileTypes? _fileType;
    private readonly string _filePath;

    public SaveDesignCommandInitializer(IInteractionWindow window, SaveDesignOptions options, IPart partToExport, bool deepExport, ExportDataType exportDataType)
    {
      this.options = options;
      this.partToExport = partToExport;
      this.deepExport = deepExport;
      this.exportDataType = exportDataType;
      _fileType = options.FileType;
      _filePath = options.FilePath;
    }

    public override FileTypes? FileType => _fileType;

    public override string FilePath => _filePath;

    public override ICommand GetCommand()
    {
      return partToExport != null
        ? new SaveDesignCommand(InteractionWindow.ActiveWindow, options, partToExport, deepExport, exportDataType)
        : new SaveDesignCommand(InteractionWindow.ActiveWindow, options);
    }
  }
}
