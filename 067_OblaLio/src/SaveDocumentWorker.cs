/*
 * Saves a document together with the documents it references, in one pass. GatherSaveData walks
 * relationships depth-first and queues a SaveData for each document that needs writing, children
 * before their parent, and picks each target path and version. Save offers the whole save to
 * DocumentDeepSaveProposed handlers, raises the per-document and deep-save events around DoSave,
 * and clears its per-call state in a finally block. DoSave writes every package before it commits
 * any of them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using OblaLio.DocumentArchive;

namespace OblaLio
{
  public class SaveDocumentWorker
  {
    private readonly IDocPackageDatabase database;

    private readonly List < SaveData > saveDataList = new List < SaveData > ( );

    private readonly HashSet < IDocument > gatheredDocuments = new HashSet < IDocument > ( );

    /// <summary>
    /// Static, so all workers share it; cleared at the start of each Save and extended with each
    /// name CreateVersion returns for components-as-new-version saves.
    /// </summary>
    private static List < string > createdVersions = new List < string > ( );

    private SaveOptions options;

    private bool filesWereSkipped;

    public static event EventHandler < SaveDocumentEventArgs > DocumentSaving;

    public static event EventHandler < SaveDocumentEventArgs > DocumentSaved;

    public static event CancelHandler < SaveDocumentEventArgs > DocumentDeepSaveProposed;

    public static event EventHandler < SaveDocumentEventArgs > DocumentDeepSaveAgreed;

    public static event EventHandler < SaveDocumentEventArgs > DocumentDeepSaved;

    public SaveDocumentWorker ( IDocPackageDatabase database )
    {
      this.database = database;
      filesWereSkipped = false;
    }

    public bool FilesWereSkipped
    {
      get => filesWereSkipped;
      set => filesWereSkipped = value;
    }

    public bool Save ( IDocument doc, SaveOptions options )
    {
      createdVersions.Clear ( );

      this.options = options ?? SaveOptions.Default;

      // Read before the save, for removing the autosave once a new-version save has finished.
      var autosaveKey = DocManager.Instance.GetDocumentName ( doc );
      try
      {
        if ( !GatherSaveData ( doc, doc, this.options ) )
          return false;

        // An empty queue, for instance when every document was skipped, still counts as success.
        if ( saveDataList.Count == 0 )
          return true;

        // Entries are added after their children, so the last one is the root whenever the root
        // itself was queued.
        var rootPackagePath = saveDataList.Last ( ).PackagePath;

        // A canceled proposal skips the save, but Save still returns true.
        if ( OnDocumentDeepSaveProposed ( doc, rootPackagePath ) )
        {
          OnDocumentDeepSaveAgreed ( doc, rootPackagePath );

          var otherDocuments = new List < IDocument > ( );
          foreach ( var saveData in saveDataList )
          {
            OnDocumentSaving ( new SaveDocumentEventArgs ( saveData.Document, saveData.PackagePath ) );

            if ( saveData.Document != doc )
              otherDocuments.Add ( saveData.Document );
          }

          DoSave ( doc, otherDocuments, this.options );

          foreach ( var saveData in saveDataList )
            OnDocumentSaved ( new SaveDocumentEventArgs ( saveData.Document, saveData.PackagePath ) );

          OnDocumentDeepSaved ( doc, rootPackagePath );
        }
      }
      finally
      {
        this.options = null;

        saveDataList.Clear ( );

        gatheredDocuments.Clear ( );
      }

      // Reached only after a full pass, not after the early returns above; the argument is tested
      // because the field is already null here.
      if ( options != null && options.SaveAsNewVersion )
        Autosave.Instance.RemoveAssociatedAutosave ( autosaveKey );

      return true;
    }

    protected static void OnDocumentSaving ( SaveDocumentEventArgs args )
    {
      DocumentSaving?.Invoke ( typeof ( SaveDocumentWorker ), args );
    }

    protected static void OnDocumentSaved ( SaveDocumentEventArgs args )
    {
      DocumentSaved?.Invoke ( typeof ( SaveDocumentWorker ), args );
    }

    /// <summary>
    /// Returns false only when a handler sets IsCanceled; with no handlers the save goes ahead.
    /// </summary>
    protected static bool OnDocumentDeepSaveProposed ( IDocument doc, string path )
    {
      if ( DocumentDeepSaveProposed != null )
      {
        var cancelStatus = new CancelStatus ( );
        DocumentDeepSaveProposed ( typeof ( SaveDocumentWorker ), new SaveDocumentEventArgs ( doc, path ), cancelStatus );
        if ( cancelStatus.IsCanceled )
          return false;
      }

      return true;
    }

    protected static void OnDocumentDeepSaveAgreed ( IDocument doc, string path )
    {
      DocumentDeepSaveAgreed?.Invoke ( typeof ( SaveDocumentWorker ), new SaveDocumentEventArgs ( doc, path ) );
    }

    protected static void OnDocumentDeepSaved ( IDocument doc, string path )
    {
      DocumentDeepSaved?.Invoke ( typeof ( SaveDocumentWorker ), new SaveDocumentEventArgs ( doc, path ) );
    }

    protected virtual void DoSave (
      IDocument doc,
      ICollection < IDocument > otherDocs,
      SaveOptions options )
    {
      var targetPackages = new Dictionary < string, string > ( );
      try
      {
        foreach ( var saveData in saveDataList )
        {
          // Stores each document's current path before Apply repoints it at the archive, keyed by
          // id plus name, so the finally block can put it back.
          if ( options.Archiving )
          {
            var targetFile = DocManager.Instance.GetDocumentPath ( saveData.Document );

            var newFile = saveData.Document.Id + DocManager.Instance.GetDocumentName ( saveData.Document );

            targetPackages [ newFile ] = targetFile;
          }

          saveData.Apply ( database );
        }

        // Commits begin only after every package has been written, so a failing Apply moves no
        // temporary file into place.
        foreach ( var saveData in saveDataList )
        {
          saveData.Commit ( true );

          // A save-as-copy entry whose target differs from its current path keeps its modified
          // state; archiving never clears it.
          if ( options.SaveAsCopy && saveData.SaveAsCopy )
            continue;

          if ( !options.Archiving )
            saveData.Document.ClearModified ( ClearModifiedReason.Saved );
        }
      }
      finally
      {
        // Runs after an exception too: Commit(false) deletes any temporary file not yet moved, and
        // does nothing for entries already committed. When archiving, each document also gets its
        // earlier path back.
        foreach ( var saveData in saveDataList )
        {
          saveData.Commit ( false );

          if ( !options.Archiving )
            continue;

          var newFile = saveData.Document.Id + DocManager.Instance.GetDocumentName ( saveData.Document );

          if ( targetPackages.TryGetValue ( newFile, out var previousFile ) )
            DocManager.Instance.SetDocumentPath ( saveData.Document, previousFile );
        }
      }
    }

    /// <summary>
    /// Looks only at direct relationships, resolves derived documents to their source, and ignores
    /// the root and the document itself.
    /// </summary>
    private bool AnyChildModified ( IDocument doc, IDocument rootDocument )
    {
      foreach ( var relationship in doc.Relationships )
      {
        var child = relationship.Target;

        if ( child is DerivedDocument derived )
          child = derived.SourceDocument;

        if ( child == rootDocument )
          continue;

        if ( child == doc )
          continue;

        if ( child.IsModified )
          return true;
      }

      return false;
    }

    private bool GatherSaveData ( IDocument doc, IDocument rootDocument, SaveOptions options )
    {
      // Each document is visited once per save, which stops cycles and keeps a shared child from
      // being queued twice.
      if ( !gatheredDocuments.Add ( doc ) )
        return true;

      if ( doc.IsModified && Autosave.Instance.Autosaving )
        Autosave.Instance.AddAutosaveInfo ( doc );

      foreach ( var relationship in doc.Relationships )
      {
        var target = relationship.Target;
        if ( target.IsStub )
          continue;

        if ( target is DerivedDocument derived )
          target = derived.SourceDocument;

        // The root is never entered again, and a single failing child makes the gathering, and so
        // Save, return false.
        if ( target != rootDocument && !GatherSaveData ( target, rootDocument, options ) )
          return false;
      }

      var packagePath = DocManager.Instance.GetDocumentPath ( doc );

      // True unless the current path is an existing native file, and always true for a stub; these
      // documents are saved even when incomplete.
      var deeplySaveStub = !( FileName.IsNativeFile ( packagePath ) && System.IO.File.Exists ( packagePath ) )
        || doc is StubDocument;

      if ( !doc.IsComplete && !deeplySaveStub )
        return true;

      var isRootDoc = doc == rootDocument;
      var saveAsNewVersionOfUnmodifiedPart = false;
      var forceSaveDocument =
        isRootDoc
        || doc.IsModified
        || deeplySaveStub
        || options.Archiving
        || options.SaveComponentsAsNewVersion;

      // Under SaveModifedAsNewVersion an unmodified part is still saved, as a new version, when
      // one of its direct children is modified.
      if ( !forceSaveDocument && options.SaveModifedAsNewVersion )
        saveAsNewVersionOfUnmodifiedPart = AnyChildModified ( doc, rootDocument );

      forceSaveDocument = forceSaveDocument || saveAsNewVersionOfUnmodifiedPart;

      var newOptions = isRootDoc ? options : options.GetOptions ( doc );
      // Example: with the root at folderA/root and a part's own options at folderB/part, the part
      // is written to folderA/part; a part with no path of its own is skipped.
      if ( !isRootDoc
        && ( options.SaveComponentsAsNewVersion || options.SaveModifedAsNewVersion ) )
      {
        if ( string.IsNullOrEmpty ( newOptions.FilePath ) )
          return true;

        Trace.WriteLine ( "SP = " + newOptions.FilePath + ", op = " + options.FilePath );


        var path = Path.GetDirectoryName ( options.FilePath );
        var fileName = Path.GetFileName ( newOptions.FilePath );

        newOptions.FilePath = Path.Combine ( path, fileName );

        Trace.WriteLine ( "New FilePath is " + newOptions.FilePath );
      }

      // During an autosave, only documents that are modified, not completable, or under an
      // override path are redirected to their autosave path; all others are skipped.
      if ( Autosave.Instance.IsAutosave ( options.FilePath, null, AutosaveDirection.Saving ) )
      {
        if ( doc.IsModified || !doc.IsCompletable || !string.IsNullOrEmpty ( Autosave.Instance.OverrideAutosaveFilePath ) )
        {
          newOptions.FilePath = Autosave.Instance.GetAutosavePath ( doc );
        }
        else
          return true;
      }

      var targetPath = newOptions.FilePath;
      if ( string.IsNullOrEmpty ( targetPath ) )
        targetPath = packagePath;

      // GetPackagePath is asked whenever no path is known, and again after FileInUse when the path
      // belongs to another open document; a null answer fails the save.
      while ( true )
      {
        if ( PathHelper.IsPathEmpty ( targetPath ) )
        {
          targetPath = GetPackagePath ( doc );
          if ( PathHelper.IsPathEmpty ( targetPath ) )
            return false;
        }

        // make sure we're not overwriting another open doc
        var existingDoc = DocManager.Instance.GetDocument ( targetPath );
        if ( existingDoc == null || existingDoc == doc )
          break;

        FileInUse ( targetPath );
        targetPath = string.Empty;
      }

      // An unforced document whose target is its current path has nothing to write.
      if ( !forceSaveDocument && PathHelper.EqualPaths ( targetPath, packagePath ) )
        return true;

      if ( ( ( options.SaveModifedAsNewVersion && doc.IsModified ) || saveAsNewVersionOfUnmodifiedPart ) && !isRootDoc )
      {
        // Create a new version only if new version option is checked and document is modified
        // Also create a new version if the part is NOT modified, and the option checked, BUT a child IS modified
        targetPath = database.CreateVersion ( targetPath, null );
        doc.SetModified ( );
      }
      else if ( options.SaveComponentsAsNewVersion && !isRootDoc )
      {
        targetPath = database.CreateVersion ( targetPath, createdVersions );
        createdVersions.Add ( Path.GetFileName ( targetPath ) );
      }
      else if ( options.SaveModifedAsNewVersion && !doc.IsModified )
      {
        // Under SaveModifedAsNewVersion, unmodified documents, the root included, are skipped
        // unless an earlier branch chose a version for them.
        return true;
      }

      // A read-only target gets a new version unless SkipReadOnlyFiles is set, in which case the
      // document is skipped and FilesWereSkipped turns true; archiving ignores read-only files.
      // The new path is written to the shared options, so the last document to reach this step
      // leaves its path there; that is the root whenever it gets this far.
      if ( ( !options.SaveAsNewVersionForUnfoldPart && options.SaveAsNewVersion )
        || ( File.Exists ( targetPath )
          && !options.Archiving
          && !UserSettings.Default.SkipReadOnlyFiles
          && FileIsReadOnly ( targetPath ) ) )
      {
        targetPath = database.CreateVersion ( targetPath, null );
        options.SaveAsNewVersionPath = targetPath;
      }
      else if ( File.Exists ( targetPath ) && !options.Archiving && UserSettings.Default.SkipReadOnlyFiles &&
          FileIsReadOnly ( targetPath ) )
      {
        this.filesWereSkipped = true;
        return true;
      }

      // Under this legacy setting, a non-native target is replaced by its native file path.
      if ( RuntimeHelper.IsParasolidOblaLio && LegacyBehavior.IsCurrent ( 1.35 ) && !FileName.IsNativeFile ( targetPath ) )
      {
        var originalTargetPath = targetPath;
        targetPath = FileName.MakeNativeFilePath ( originalTargetPath );
        Trace.WriteLine ( "Saving imported document \"" + originalTargetPath + "\" to \"" + targetPath + "\"" );
      }

      // When archiving, only the target's file name is kept and placed under ArchivePath; the
      // document's current path becomes the SaveData's original path.
      saveDataList.Add (
        options.Archiving
          ? new SaveData ( newOptions, doc, packagePath, Path.Combine ( options.ArchivePath, Path.GetFileName ( targetPath ) ) )
          : new SaveData ( newOptions, doc, packagePath, targetPath ) );

      return true;
    }

    private static bool FileIsReadOnly ( string packagePath )
    {
      return ( File.GetAttributes ( packagePath ) & FileAttributes.ReadOnly ) == FileAttributes.ReadOnly;
    }

    /// <summary>
    /// Returns null in the base, so a document with no path fails the save unless a subclass
    /// supplies one.
    /// </summary>
    protected virtual string GetPackagePath ( IDocument doc )
    {
      return null;
    }

    /// <summary>
    /// Hook called before a clashing path is dropped; the base does nothing.
    /// </summary>
    protected virtual void FileInUse ( string targetPath )
    {
    }
  }
}
