using System;
using System.Linq;
using OblaLio.TranslatorUtilities;
using OblaLio.UICommands;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// Collection of OblaLio license check methods.
  /// </summary>
  internal static class License
  {
    /// <summary>
    /// Throws an exception if OblaLio is *not* licensed to save a file.
    /// </summary>
    /// <exception cref="InvalidOperationException">
    /// OblaLio is not licensed to save a file.
    /// </exception>
    public static void CheckLicenseToSave()
    {
      // A view-only licence blocks every save, whatever the file type.
      if (OblaLio.License.Instance.IsViewOnly)
        throw LicenseViolation;
    }

    /// <summary>
    /// Throws an exception if OblaLio is *not* licensed to import a file.
    /// </summary>
    /// <param name="path">The path of the file to import.</param>
    /// <exception cref="InvalidOperationException">
    /// The file is in an unrecognized format,
    /// OR OblaLio is not licensed to import the file.
    /// </exception>
    public static void CheckLicenseToImport(string path)
    {
      // The application's own file format can always be imported, so it skips the format and
      // licence checks.
      if (FileName.IsOblaLioFile(path, true))
        return;

      TranUtil.SuffixAndType typeAndExeType;
      FileTypes type = TranUtil.SuffixAndType.FindType(path, out typeAndExeType);
      if (type == FileTypes.None)
        throw UnrecognizedFormat;

      // This file type and exe type pair is let through before the import licence check.
      if (type == FileTypes.CGXI && typeAndExeType.ExeType == ExeType.DDNXE)
        return;

      if (!ApplicationManager.Application.IsLicensedForImport(type))
        throw LicenseViolation;
    }

    /// <summary>
    /// Throws an exception if OblaLio is *not* licensed to export a file.
    /// </summary>
    /// <param name="path">The path of the file to export.</param>
    /// <param name="exportDataType"> The export options specified for the export file.</param>
    /// <exception cref="InvalidOperationException">
    /// The file is in an unrecognized format,
    /// OR OblaLio is not licensed to export the file.
    /// </exception>
    public static void CheckLicenseToExport(string path, ExportDataType exportDataType)
    {
      // Export is blocked first for view-only licences, even for the application's own format,
      // unlike import.
      if (OblaLio.License.Instance.IsViewOnly)
        throw LicenseViolation;

      if (FileName.IsOblaLioFile(path, false))
        return;

      FileTypes type = TranUtil.SuffixAndType.FindType(path, exportDataType);

      if (type == FileTypes.None)
        throw UnrecognizedFormat;

      if (!ApplicationManager.Application.IsLicensedForExport(type))
        throw LicenseViolation;
    }

    /// <summary>
    /// Only viewer licences restrict commands; with any other licence every built-in command runs.
    /// </summary>
    public static void CheckLicenseToExecuteBuiltInCommand(InnerCommand command)
    {
      // In a viewer-only license we suppress the native OblaLio command.
      if (OblaLio.License.Instance.IsViewer)
      {
        var uiCommand = command.Subject;

        if (uiCommand.IsApiCommand)
        {
          // API commands are implemented to take licensing into account.
          return;
        }

        // Built-in commands that we allow with a viewer-only license.
        var commandsAllowedForViewers = new[] { "Select", "MeasureTool" };
        // The command name must match exactly and case-sensitively; every other built-in command
        // is refused for viewers.
        if (commandsAllowedForViewers.Contains(uiCommand.CommandName))
        {
          return;
        }

        throw LicenseViolation;
      }
    }

    private static Exception UnrecognizedFormat
    {
      get { return new InvalidOperationException("Unrecognized file format."); }
    }

    private static Exception LicenseViolation
    {
      get { return new InvalidOperationException("This copy of OblaLio is not licensed for the specified operation."); }
    }
  }
}
