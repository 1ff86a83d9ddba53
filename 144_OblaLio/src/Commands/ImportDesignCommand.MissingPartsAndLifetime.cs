/*
 * Resolves and post-processes the parts of an imported assembly, held as a flat list of DataArray
 * entries whose ParentId is an index into the same list and whose Placement is relative to that
 * parent. ImportMissing finds files for missing references by searching remembered folders or
 * asking the user. FixMissingOriginalFiles and LoadScdocsForFastImportOrTranslateParts fill in
 * source paths and either open an existing native document or translate each piece part.
 * ApplyAssemblyCutFeatures subtracts the bodies of cut-feature entries from the children they
 * affect and rewrites those children's files. The parallel-import handlers draw parts as they
 * load, and Dispose unsubscribes them once.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Translator;
using OblaLio.TranslatorUtilities;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using DataArray = OblaLio.TranslatorUtilities.TranUtil.DataArray;

namespace OblaLio.Commands
{
  /// <summary>
  /// This command contains the functionality for importing designs.
  /// </summary>
  public partial class ImportDesignCommand : Disposable, ICommand, ICommandBase
  {
    public static readonly Flag SkipSaveAfterImport = false;

    /// <summary>
    /// Walks the list once and, for each missing entry, finds a file for its RefLink and hands it
    /// to ImportMissingComponent together with the entry's index.
    /// </summary>
    private void ImportMissing(
      Translator.Translator translator,
      IList<DataArray> data,
      TranUtil.SuffixAndType entry)
    {
      Set<string> set = new Set<string>();
      SessionCore.SessionCore.LoadDocumentFromFile loadDocumentFromFile = new SessionCore.SessionCore.LoadDocumentFromFile(Session.Current as SessionCore.SessionCore, FilePackageDatabase.Instance, (DocPackagePartId[]) null);
      List<string> folders = new List<string>();
      int index = -1;
      // The count is read again after every step, so entries added to data during the loop are
      // also visited.
      for (int count = data.Count; ++index < count; count = data.Count)
      {
        if (data[index].IsMissing)
        {
          string fileName = data[index].RefLink;
          // Each RefLink is handled once per call; a later missing entry with the same RefLink is
          // passed over.
          if (!set.Contains(fileName))
          {
            set.Add(fileName);
            string filename;
            // Folders the user picked earlier in this call are searched first, so several parts
            // from one folder need only one prompt.
            if (ImportDesignHelper.SearchFileInFolders(folders, fileName, entry, out filename))
            {
              ImportDesignCommand.ImportMissingComponent(translator, filename, this.componentName, data, index);
            }
            else
            {
              // The suggested path is the reference name placed in the directory of the file being
              // imported.
              string fullname = Path.GetDirectoryName(this.fileName) + "\\" + fileName;
              string fileFilters = "";
              foreach (string fileFilter in FileFilters.GetFileFiltersForType(entry.Type))
              {
                // Joins the filters with "|"; with no filters fileFilters stays empty.
                fileFilters = string.IsNullOrEmpty(fileFilters) ? fileFilter : fileFilters + "|" + fileFilter;
              }
              filename = loadDocumentFromFile.AskMissingFilePath(fullname, fileFilters);
              // An empty answer from the prompt leaves the entry as it is.
              if (!string.IsNullOrEmpty(filename))
              {
                // Keeps the chosen directory at the front of the list: when it is found at index 2
                // it is removed and reinserted at 0, at index 0 nothing changes, and when it is
                // absent (-1) it is inserted at 0.
                if (UserSettings.Default.FileSettings.RememberMissingFileDirectories)
                {
                  string directoryName = Path.GetDirectoryName(filename);
                  int folderIndex = folders.IndexOf(directoryName);
                  if (folderIndex > 0)
                  {
                    folders.RemoveAt(folderIndex);
                  }
                  if (folderIndex != 0)
                  {
                    folders.Insert(0, directoryName);
                  }
                }
                ImportDesignCommand.ImportMissingComponent(translator, filename, this.componentName, data, index);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Entries with a non-empty AffectedChildren list act as cut tools; their bodies are subtracted
    /// from every listed child, each child's result is saved to a new file, and the tool entry is
    /// then hidden.
    /// </summary>
    private void ApplyAssemblyCutFeatures(IList<DataArray> data, TranUtil.SuffixAndType entry)
    {
      List<DataArray> source = new List<DataArray>();
      foreach (DataArray candidate in (IEnumerable<DataArray>) data)
      {
        if (candidate.AffectedChildren != null && candidate.AffectedChildren.Count > 0)
          source.Add(candidate);
      }
      if (source.Count != 0)
      {
        IModel model = DefaultModeler.Modeler.CreateModel();
        IEvalContext context = ((IEvaluation) this.design.RootPart).Context;
        double scaleFactor = ImportDesignCommand.GetScaleFactor(context);
        GeometryContainer geometryContainer = new GeometryContainer();
        foreach (DataArray dataArray in source)
        {
          string extension = Path.GetExtension(dataArray.TranslatedFile);
          string translatedFile = dataArray.TranslatedFile;
          int? localLoadedBodiesCount = new int?();
          // Loads the tool's bodies, scaled to the document's length unit, into geometryContainer;
          // when loading fails the tool is skipped and stays visible.
          if (TranslatorHelper.LoadModelerBodies(localLoadedBodiesCount, model, translatedFile, extension, dataArray, entry, scaleFactor, ref geometryContainer))
          {
            try
            {
              foreach (string affectedChild in dataArray.AffectedChildren)
              {
                DataArray childData = this.FindAffectedChild(data, affectedChild);
                // A child is cut only when it is found by identifier and its translated file
                // exists on disk.
                if (childData != null && !string.IsNullOrWhiteSpace(childData.TranslatedFile) && File.Exists(childData.TranslatedFile))
                {
                  string childExtension = Path.GetExtension(childData.TranslatedFile);
                  string childTranslatedFile = childData.TranslatedFile;
                  int? loadedBodiesCount = new int?();
                  GeometryContainer container = new GeometryContainer();
                  if (TranslatorHelper.LoadModelerBodies(loadedBodiesCount, model, childTranslatedFile, childExtension, childData, entry, scaleFactor, ref container))
                  {
                    Matrix matrix = childData.Placement;
                    DataArray ancestor = childData;
                    // Builds the child's placement relative to the tool's parent. For a child at
                    // depth 3 and a tool at depth 1, matrix becomes P(depth 1 ancestor) * P(depth
                    // 2 parent) * P(child); the tool bodies are moved by the tool's own Placement
                    // into the same frame.
                    while (ancestor.Depth > dataArray.Depth)
                    {
                      ancestor = data[ancestor.ParentId];
                      matrix = ancestor.Placement * matrix;
                    }
                    BooleanOperation booleanOperation = BooleanOperation.Cut;
                    BooleanOptions booleanOptions = new BooleanOptions()
                    {
                      AllowDisjoint = NominalBody.GetAllowDisjoint(booleanOperation)
                    };
                    foreach (ISolidBody instance in container.Bodies)
                    {
                      // The transaction is committed only when the child body survives the cut.
                      using (ModelerTransaction modelerTransaction = new ModelerTransaction())
                      {
                        instance.Transform(matrix);
                        IList<ISolidBody> solidBodyList = (IList<ISolidBody>) new List<ISolidBody>();
                        foreach (ISolidBody body in geometryContainer.Bodies)
                        {
                          // Tool bodies are copied for every child body, so the originals stay
                          // whole for the next child and are disposed only in the finally block.
                          ISolidBody bodyToCut = body.Copy();
                          bodyToCut.Transform(dataArray.Placement);
                          solidBodyList.Add(bodyToCut);
                        }
                        foreach (ISolidBody toolBody in (IEnumerable<ISolidBody>) solidBodyList)
                          instance.Boolean(toolBody, booleanOperation, booleanOptions);
                        if (!instance.IsDeleted)
                        {
                          foreach (ISolidBody target in (IEnumerable<ISolidBody>) solidBodyList)
                          {
                            if (target != null)
                            {
                              if (!target.IsDeleted)
                                target.Dispose();
                            }
                          }
                          // Moves the cut body back into the child's own frame so the saved file
                          // keeps the child's local coordinates.
                          instance.Transform(matrix.Inverse);
                          modelerTransaction.Commit();
                        }
                      }
                    }
                    // Adds "_" plus the identifier to the file name and RefLink only when it is
                    // not already there, so a child cut by several tools is renamed once. For
                    // example, "bolt.sab" with identifier 7 becomes "bolt_7.sab".
                    if (!Path.GetFileNameWithoutExtension(childData.TranslatedFile).EndsWith("_" + childData.Identifier))
                    {
                      string fileName = Path.GetFileNameWithoutExtension(childData.TranslatedFile) + "_" + childData.Identifier + Path.GetExtension(childData.TranslatedFile);
                      childData.BodyFile = childData.TranslatedFile = Path.Combine(Path.GetDirectoryName(childData.TranslatedFile), fileName);
                      childData.RefLink += "_" + childData.Identifier;
                    }
                    ICollection<ISolidBody> allBodies = container.AllBodies;
                    // The save option depends on the tool's file extension, not on the child's.
                    bool additional = extension.Equals(".sab", StringComparison.CurrentCultureIgnoreCase) || extension.Equals(".x_b", StringComparison.CurrentCultureIgnoreCase);
                    model.SaveBody(childData.TranslatedFile, allBodies, (IModelerFileSaveOptions) new ModelerFileSaveOptions(additional), DocumentUnitHelper.IsLengthScaleSmall(context), DocumentUnitHelper.IsLengthScaleLarge(context));
                    foreach (ISolidBody target in allBodies)
                    {
                      if (target != null)
                      {
                        if (!target.IsDeleted)
                          target.Dispose();
                      }
                    }
                  }
                }
              }
            }
            finally
            {
              // Disposes the tool bodies even when cutting a child throws.
              foreach (ISolidBody allBody in geometryContainer.AllBodies)
              {
                if (allBody != null && !allBody.IsDeleted)
                  allBody.Dispose();
              }
            }
            dataArray.Visibility = false;
          }
        }
      }
    }

    /// <summary>
    /// Linear search that returns the first entry with a matching Identifier, or null when none
    /// matches.
    /// </summary>
    private DataArray FindAffectedChild(IList<DataArray> data, string identifier)
    {
      foreach (DataArray dataArray in (IEnumerable<DataArray>) data)
      {
        if (dataArray.Identifier == identifier)
          return dataArray;
      }
      return (DataArray) null;
    }

    /// <summary>
    /// For each entry with an OriginalFile, opens a native document with the same base name when
    /// one exists and uses its root part; otherwise translates the file as a piece part.
    /// </summary>
    private void LoadScdocsForFastImportOrTranslateParts(
      TranslatorBase translator,
      IList<DataArray> data)
    {
      for (int index = 0; index < data.Count; ++index)
      {
        DataArray dataArray = data[index];
        string originalFile = dataArray.OriginalFile;
        if (!string.IsNullOrEmpty(originalFile))
        {
          string oblaLioFile = PathHelper.ChangeExtension(originalFile, FileName.OblaLioFileExtension);
          if (File.Exists(oblaLioFile))
          {
            IEvalContext evalContext = Session.Current.OpenDocument(oblaLioFile);
            if (evalContext != null)
            {
              dataArray.Part = Design.GetDesign(evalContext).RootPart;
              continue;
            }
          }
          // Entry 0 is translated only when it is the only entry, and entries that already have a
          // Part are left alone.
          if ((index != 0 || data.Count <= 1) && dataArray.Part == null)
            ImportDesignCommand.ImportPiecePart(translator, ref dataArray);
        }
      }
    }

    /// <summary>
    /// Translates one non-design file with a temporary translator and copies the first resulting
    /// entry's translated file and Intermediate into dataElement; returns false for design files or
    /// when the import does not return 0.
    /// </summary>
    private static bool ImportPiecePart(TranslatorBase translator, ref DataArray dataElement)
    {
      string file = dataElement.OriginalFile;
      TranUtil.SuffixAndType entry;
      TranUtil.SuffixAndType.FindType(file, out entry);
      if (entry.Class == TranUtil.FileClass.Design)
        return false;
      List<DataArray> dataList = new List<DataArray>();
      using (Translator.Translator pieceTranslator = TranslatorHelper.CreateTranslator(entry, DefaultModeler.Type, TranslatorHelper.GetTranslatorDirectory()))
      {
        IDictionary<string, IList<UdaData>> udaData;
        if (TranslatorHelper.Import(pieceTranslator, (IList<DataArray>) dataList, file, (string) null, entry, false, false, false, (string) null, false, out udaData) == 0)
        {
          DataArray data = dataList[0];
          // The output is moved into the caller's translator temp folder, so it is kept after the
          // temporary translator is disposed.
          string movedFile = translator.TempFilesFolder + Path.GetFileName(data.TranslatedFile);
          System.IO.File.Move(data.TranslatedFile, movedFile);
          dataElement.TranslatedFile = movedFile;
          dataElement.Intermediate = data.Intermediate;
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Makes every entry's OriginalFile usable: an empty one takes its parent's path, or the
    /// imported file's path for a top-level entry, and a bare name takes the parent's directory.
    /// </summary>
    private static void FixMissingOriginalFiles(List<DataArray> data, string fileName)
    {
      for (int index = 0; index < data.Count; ++index)
      {
        DataArray dataArray = data[index];
        if (string.IsNullOrEmpty(dataArray.OriginalFile))
        {
          dataArray.OriginalFile = ImportDesignCommand.GetParentPath(data, index, fileName);
        }
        else
        {
          // For files that need part-manager import, every entry with a path gets the cleaned name
          // of the imported file itself.
          if (FileName.DoesFileRequiresPartManagerImport(fileName))
            dataArray.OriginalFile = FileName.GetCadFilenameWithoutSpecialChars(fileName);
          else if (Path.GetDirectoryName(dataArray.OriginalFile) == string.Empty)
          {
            string directoryName = Path.GetDirectoryName(ImportDesignCommand.GetParentPath(data, index, fileName));
            dataArray.OriginalFile = Path.Combine(directoryName, dataArray.OriginalFile);
          }
        }
      }
    }

    /// <summary>
    /// A negative ParentId marks a top-level entry, which falls back to the imported file name.
    /// </summary>
    private static string GetParentPath(List<DataArray> data, int i, string fileName)
    {
      return data[i].ParentId >= 0 ? data[data[i].ParentId].OriginalFile : fileName;
    }

    public void Complete()
    {
    }

    public void Finally(bool succeeded)
    {
    }

    private void TranslatorHelper_OnParallelImportStart(object sender, EventArgs e)
    {
      // Records whether parallel drawing started; the load-container and Dispose steps check this
      // flag.
      this.parallelImport = GraphicsSceneContext.StartParallelImport(this.window);
    }

    private void TranslatorHelper_OnParallelImportLoadContainer(object sender, EventArgs e)
    {
      // Load events are ignored unless parallel import started.
      if (e is TranslatorHelper.ParallelImportLoadContainerEventArgs container && this.parallelImport)
      {
        IList<DataArray> data = container.Data;
        int index = container.Index;
        foreach (ISolidBody body in (IEnumerable<ISolidBody>) data[index].PartGeometryContainer.Bodies)
          GraphicsSceneContext.ParallelImportGraphics.AddBody(body);
        Matrix other = data[index].Placement;
        // Climbs ParentId links to the root, multiplying parent placements on the left, to place
        // the part in world coordinates.
        for (int parentId = data[index].ParentId; parentId >= 0; parentId = data[parentId].ParentId)
          other = data[parentId].Placement * other;
        GraphicsSceneContext.ParallelImportGraphics.AddPartItem(other, data[index].PartGeometryContainer.Bodies);
        // The view is zoomed and redrawn after each part, so the picture grows as parts arrive.
        this.window.ZoomExtents(false, false, false);
        this.window.UpdateScenes(UpdateSceneType.Pick, false, true);
      }
    }

    private void TranslatorHelper_OnParallelImportEnd(object sender, EventArgs e)
    {
      GraphicsSceneContext.EndParallelImport();
    }

    private static bool CheckEscape() => KeysHelper.IsEscapeKeyDown() && ApplicationHelper.IsOblaLioActive();

    /// <summary>
    /// True only while Escape is held and the application is active, so it reflects the moment it
    /// is polled.
    /// </summary>
    public bool IsAborted => ImportDesignCommand.CheckEscape();

    /// <summary>
    /// Lazy iterator: the color-scheme setting is read when enumeration begins, and each body
    /// yields its name, color and visibility.
    /// </summary>
    private IEnumerable<Quadruple<ISolidBody, string, Color, bool>> EnumerateBodies(
      IList<ISolidBody> bodies)
    {
      bool parallelImportColorInGray = UserSettings.Default.OblaLioColorScheme;
      foreach (ISolidBody body in (IEnumerable<ISolidBody>) bodies)
      {
        string bodyName = this.GetBodyName(body);
        bool bodyVisible = ImportDesignCommand.IsBodyVisible(body);
        Color color = Color.Empty;
        if (GraphicsHelper.ObtainBodyColor(body, parallelImportColorInGray, Color.Empty, out int _, out int argb))
          color = Color.FromArgb((int) ((uint) argb | 4278190080U));
        yield return new Quadruple<ISolidBody, string, Color, bool>(body, bodyName, color, bodyVisible);
      }
    }

    private static string GetVisibleName(
      DataArray data,
      TranUtil.SuffixAndType entry,
      string importedPartName,
      int elementCount)
    {
      // Parasolid text bodies are numbered from 1: with elementCount 0 and part name "Part" the
      // result is "Part Body1".
      if (entry.Type == FileTypes.Parasolid11Text)
        return string.Format("{0} Body{1}", importedPartName, (elementCount + 1));
      if (entry.ExeType == ExeType.SolidWorksNET && !IncubatorOptions.EBOMTransfer && data != null || entry.Type == FileTypes.CNT && data != null)
        return data.Name;
      return PathHelper.GetValidFileName(data.RefLink);
    }

    public static bool ValidArguments(string filename)
    {
      TranUtil.SuffixAndType.FindType(filename, out TranUtil.SuffixAndType entry);
      // Accepts design, part, material and Dmdb file classes and rejects every other class.
      return entry.Class == TranUtil.FileClass.Design || entry.Class == TranUtil.FileClass.Part || entry.Class == TranUtil.FileClass.Material || entry.Class == TranUtil.FileClass.Dmdb;
    }

    internal IInteractionWindow Window => this.window;

    private IDesignContext DesignContext => this.Window.GetActiveContext<IDesignContext>();

    /// <summary>
    /// The flag is cleared after unsubscribing, so repeated Dispose calls do not detach the
    /// handlers twice.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (this.removeParallelImportEventHandlers)
      {
        TranslatorHelper.OnParallelImportStart -= new EventHandler(this.TranslatorHelper_OnParallelImportStart);
        TranslatorHelper.OnParallelImportLoadContainer -= new EventHandler(this.TranslatorHelper_OnParallelImportLoadContainer);
        TranslatorHelper.OnParallelImportEnd -= new EventHandler(this.TranslatorHelper_OnParallelImportEnd);
        if (this.parallelImport)
          GraphicsSceneContext.ClearParallelImportGraphics();
        this.removeParallelImportEventHandlers = false;
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Maps the document's length scale to the import scale: Small gives 1000, Large gives 0.001,
    /// and Meter or any other value gives 1.
    /// </summary>
    private static double GetScaleFactor(IEvalContext context)
    {
      switch (DocumentUnitHelper.GetDocumentLengthScale(context))
      {
        case LengthScale.Small:
          return 1000.0;
        case LengthScale.Meter:
          return 1.0;
        case LengthScale.Large:
          return 1.0 / 1000.0;
        default:
          return 1.0;
      }
    }
  }
}
