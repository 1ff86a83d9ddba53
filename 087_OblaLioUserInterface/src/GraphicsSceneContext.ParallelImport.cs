namespace OblaLio.UserInterface
{
  public partial class GraphicsSceneContext
  {
    // The preview of a parallel import (ImportDesignCommand, on the translator's parallel import
    // events): StartParallelImport gives the window a fresh ParallelImportGraphics, into which each
    // loaded container's bodies are added while IsParallelImporting holds (the design scenes draw it
    // and grow their box by it); EndParallelImport stops that drawing once the import is done, and
    // ClearParallelImportGraphics, when the command goes, also drops the preview displays that were
    // not handed on to a body (ParallelImportGraphicsData.ConvertBodyDisplayToIncomplete).

    /// <summary>
    /// Starts the preview of a parallel import in the window. Returns false, and shows no preview,
    /// when the window is not a host window or another parallel import is still shown.
    /// </summary>
    public static bool StartParallelImport(IInteractionWindow window)
    {
      IHostWindow hostWindow = window as IHostWindow;
      if (hostWindow == null || IsParallelImporting)
        return false;

      ParallelImportGraphics = new ParallelImportGraphicsData(hostWindow);
      IsParallelImporting = true;
      return true;
    }

    /// <summary>
    /// Ends the preview of the parallel import: the scenes stop drawing it and no longer count its
    /// box.
    /// </summary>
    public static void EndParallelImport()
    {
      if (!IsParallelImporting)
        return;

      IsParallelImporting = false;
      IHostWindow window = ParallelImportGraphics.Window;
      if (window != null)
      {
        foreach (GraphicsScene scene in window.Scenes)
          scene.InvalidateSceneBox();
      }
    }

    /// <summary>
    /// Ends the preview and disposes the preview displays no body took over.
    /// </summary>
    public static void ClearParallelImportGraphics()
    {
      EndParallelImport();

      ParallelImportGraphicsData data = ParallelImportGraphics;
      ParallelImportGraphics = new ParallelImportGraphicsData(null);
      foreach (BodyDisplay display in data.SolidToDislay.Values)
        display.Dispose();
      data.SolidToDislay.Clear();
    }
  }
}
