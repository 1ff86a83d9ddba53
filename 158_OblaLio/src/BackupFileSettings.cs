using System;

namespace OblaLio
{
    /// <summary>
    /// Keeps the import and export improvement settings (ImportProcessing.ImproveImportedBodies,
    /// ExportProcessing.ImproveDataOnExport) as they are when made, and puts them back when
    /// disposed, so that a block can change them for one translation.
    /// </summary>
    public sealed class BackupFileSettings : IDisposable
    {
        private readonly bool improveImportedBodies;
        private readonly bool improveDataOnExport;

        public BackupFileSettings()
        {
            FileSettings fileSettings = UserSettings.Default.FileSettings;
            improveImportedBodies = fileSettings.ImportProcessing.ImproveImportedBodies;
            improveDataOnExport = fileSettings.ExportProcessing.ImproveDataOnExport;
        }

        public void Dispose()
        {
            FileSettings fileSettings = UserSettings.Default.FileSettings;
            fileSettings.ImportProcessing.ImproveImportedBodies = improveImportedBodies;
            fileSettings.ExportProcessing.ImproveDataOnExport = improveDataOnExport;
        }
    }
}
