/*
 * Static front for the ApolloInputManager singleton, covering disposal, resolution, locale, voxel
 * size, grid geometry export and the boundary-condition types a solution type can create. Most
 * members forward directly to the instance. The ResolutionMultiplier setter is skipped during
 * journal replay unless the command line allows it. Creatable types are cached for the last
 * queried solution type until ResetCreatableTypeCache is called.
 */
using ApolloAdapter;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.SpecialResultsFoundation
{
  public static class InputManagerHelper
  {
    /// <summary>
    /// Reads the singleton on every access, so a replaced instance is used by the next call.
    /// </summary>
    private static IApolloInputManager InputManager
    {
      get
      {
        return ApolloInputManager.Instance;
      }
    }

    public static void DisposeInputManagerManaged()
    {
      InputManager.Dispose();
    }

    public static double ResolutionMultiplier
    {
      get
      {
        return InputManager.ResolutionMultiplier;
      }
      set
      {
        // While a journal runs, the new value is dropped silently unless
        // JournalReplaySetResolutionMultiplier is set.
        if (Session.Current.IsJournalRunning && !CommandLine.Instance.JournalReplaySetResolutionMultiplier)
          return;
        InputManager.ResolutionMultiplier = value;
      }
    }

    public static void SetLocale(string lang)
    {
      InputManager.SetLocale(lang);
    }

    public static float GetVoxelSize()
    {
      return InputManager.GetVoxelSize();
    }

    public static void SetTestingResolution(uint value)
    {
      InputManager.SetTestingResolution(value);
    }

    /// <summary>
    /// A cache with one entry: the last queried solution type and its creatable types. A query for
    /// a different type replaces both.
    /// </summary>
    private static SrSolutionType? queriedSolutionType;
    private static IEnumerable<BoundaryConditionType> lastQueriedCreatableTypes;
    public static void ResetCreatableTypeCache()
    {
      queriedSolutionType = null;
      lastQueriedCreatableTypes = null;
    }

    internal static IEnumerable<BoundaryConditionType> GetCreatableTypes(SrSolutionType solutionType)
    {
      // Asks the input manager again when nothing is cached or the type differs. For example,
      // querying A, then A again, reuses the result, while a later query for B replaces it.
      if (lastQueriedCreatableTypes == null || !queriedSolutionType.HasValue || queriedSolutionType.Value != solutionType)
      {
        var types = ApolloInputManager.GetCreatableTypes((ApolloSolutionDefinitionManaged.SolutionType)solutionType);
        // Cast is lazy, so the cache holds a deferred view over the returned sequence, and each
        // enumeration converts its elements again.
        lastQueriedCreatableTypes = types.Cast<BoundaryConditionType>();
      }
      queriedSolutionType = solutionType;
      return lastQueriedCreatableTypes;
    }

    public static void ExportGridGeometryOBJ(string path)
    {
      InputManager.ExportGridGeometryOBJ(path);
    }

    public static float[] ExtractGridGeometryAsFacets()
    {
      return InputManager.ExtractGridGeometryAsFacets();
    }
  }
}
