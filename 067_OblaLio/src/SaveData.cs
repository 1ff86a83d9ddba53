/*
 * Writes one document to one package path in two phases. Apply opens the package through the
 * database, points the document at the target and saves its parts; the database may return a
 * package at another path, which is kept as a temporary file. Commit(true) moves that file over
 * the target, and Commit(false) deletes it.
 */
using System;
using System.Diagnostics;
using System.IO;
using SP = OblaLio.Properties.Resources;
using OblaLio.DocumentArchive;

namespace OblaLio
{
  internal class SaveData
  {
    private readonly SaveOptions options;

    private readonly string packagePath;

    private readonly string originalPath;

    private readonly IDocument doc;

    private string tempFile;

    public SaveData ( SaveOptions options, IDocument doc, string originalPath, string packagePath )
    {
      this.options = options;
      this.doc = doc;
      this.originalPath = originalPath;
      this.packagePath = packagePath;
    }

    public IDocument Document => doc;

    public string PackagePath => packagePath;

    private bool SpecifiedPathOtherThanPackagePath ( string path )
    {
      return !PathHelper.IsPathEmpty ( path ) && !PathHelper.EqualPaths ( path, packagePath );
    }

    public bool SaveAsCopy => SpecifiedPathOtherThanPackagePath ( originalPath );

    // A package its manager completed (FilePackageDatabase.CompletePackage) already stands at its path: no temp file is left.
    private bool HasTempFile => SpecifiedPathOtherThanPackagePath ( tempFile ) && File.Exists ( tempFile );

    public void Apply ( IDocPackageDatabase database )
    {
      Directory.CreateDirectory ( System.IO.Path.GetDirectoryName ( packagePath ) );

      using ( new LogStartStopTimes ( "save " + packagePath ) )
      {
        using ( var package = database.OpenPackage ( packagePath, FileMode.Create, FileAccess.ReadWrite ) )
        {
          // Empty when the package was opened at the target itself; otherwise the package's own
          // path is what Commit moves or deletes.
          tempFile = PathHelper.EqualPaths ( packagePath, package.Path ) ? string.Empty : package.Path;

          // Set before SaveDocument, so the document already reports its new path while its parts
          // are written.
          DocManager.Instance.SetDocumentPath ( doc, packagePath );

          options.CreatePartManager ( ( Document ) doc ).SaveDocument ( package );
        }
      }
    }

    public void Commit ( bool commit )
    {
      if ( !HasTempFile )
        return;

      try
      {
        if ( commit )
        {
          // The old target is deleted first, because File.Move fails when the destination already
          // exists.
          File.Delete ( packagePath );

          try
          {
            var packagePath = RegistryHelper.UNCPath ( this.packagePath );

            File.Move ( tempFile, packagePath );
          }
          catch ( Exception e )
          {
            DebugOrTrace.WriteLine ( string.Format ( SP.ErrorMovingTempFileToPermanentLocationInSaveException, tempFile, packagePath ) );
            DebugOrTrace.WriteLine ( Debug.FormatExceptionDebugOutput ( e ) );

            // A failed move is logged with both paths and rethrown as a save exception for the
            // original path; the outer handler then wraps that exception once more.
            throw SaveLoadException.CreateSaveException ( originalPath, e );
          }
        }
        else
          File.Delete ( tempFile );
      }
      catch ( Exception e )
      {
        // A failed discard is only traced, so cleanup after an error raises no second exception.
        if ( commit )
          throw SaveLoadException.CreateSaveException ( originalPath, e );

        Trace.WriteLine ( tempFile, "File exception ignored" );
      }
      finally
      {
        // Clearing the path makes a Commit(false) after a successful Commit(true) do nothing,
        // which DoSave's finally pass relies on.
        tempFile = string.Empty;
      }
    }
  }
}
