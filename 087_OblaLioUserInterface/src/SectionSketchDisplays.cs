/*
 * Keeps one set of section-sketch render items per host window and builds it lazily. A session
 * pre-update event marks every registered set stale, and the next lookup or selection query
 * rebuilds it. The rebuild walks the visible bodies of each root part and collects the sketch
 * occurrences that have curves. It then drops render items that have left that set or whose master
 * is gone, and creates items for new sketches. Selection maps the cursor ray and section plane
 * into each sketch's master space and asks its render item for hits. RemoveWindow disposes a
 * window's items and drops the window from the registry.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Section;
using OblaLio.SessionCore;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
  public class SectionSketchDisplays : Disposable
  {
    /// <summary>
    /// Static registry shared by all instances and keyed by window; entries stay until RemoveWindow
    /// is called for that window.
    /// </summary>
    private static readonly Dictionary<IHostWindow, SectionSketchDisplays> displays = new Dictionary<IHostWindow, SectionSketchDisplays>();
    private IHostWindow window;

    /// <summary>
    /// The subscription is made once, on first use of the type, and covers every display registered
    /// afterwards.
    /// </summary>
    static SectionSketchDisplays()
    {
      ((ISessionCore)Session.Current).PreUpdated += SessionPreUpdated;
    }

    /// <summary>
    /// Only raises a flag; the rebuild itself is deferred to the next TryGetSketchItem or
    /// SelectSectionCurves call on each display.
    /// </summary>
    private static void SessionPreUpdated(object sender, EventArgs e)
    {
      foreach (var display in displays.Values)
      {
        display.SetNeedUpdateDisplaysTrue();
      }
    }

    public static SectionSketchDisplays GetDisplays(IHostWindow window)
    {
      // Rejects disposed windows, so the registry never gains an entry for one.
      Argument.IsTrue("!window.IsDisposed", !window.IsDisposed);
      // Repeated calls with the same window return the same instance.
      if (!displays.TryGetValue(window, out var sketchDisplays))
      {
        sketchDisplays = new SectionSketchDisplays(window);
        displays[window] = sketchDisplays;
      }
      return sketchDisplays;
    }

    /// <summary>
    /// Returns false for a window that was never registered, so a second call after removal does
    /// nothing.
    /// </summary>
    public static bool RemoveWindow(IHostWindow window)
    {
      if (displays.TryGetValue(window, out var sketchDisplays))
      {
        sketchDisplays.Dispose();
        displays[window] = null;
        displays.Remove(window);

        return true;
      }
      return false;
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
      if (disposing)
      {
        // Each render item is disposed before the map is cleared, so none is left holding
        // resources.
        foreach (var renderSketchItem in renderSketchItems.Values)
          Disposable.DisposeIfPossible(renderSketchItem);
        renderSketchItems.Clear();
        window = null;
      }
    }

    /// <summary>
    /// Starts true so the first query builds the items.
    /// </summary>
    private bool needUpdateSectionSketchDisplays = true;
    private readonly Dictionary<ISectionSketch, RenderSketchItem> renderSketchItems = new Dictionary<ISectionSketch, RenderSketchItem>();
    /// <summary>
    /// Sketch occurrences with curves found by the last rebuild; selection also iterates them in
    /// this set's order.
    /// </summary>
    private readonly Set<ISectionSketch> visibleNonEmptyOccs = new Set<ISectionSketch>();

    public SectionSketchDisplays(IHostWindow window)
    {
      this.window = window;
    }

    /// <summary>
    /// Rebuilds first if stale; returns false when the sketch is not visible or has no curves.
    /// </summary>
    public bool TryGetSketchItem(ISectionSketch sketch, out RenderSketchItem sketchItem)
    {
      UpdateSectionSketchDisplays();
      return renderSketchItems.TryGetValue(sketch, out sketchItem);
    }

    /// <summary>
    /// Neither rebuilds nor resets the flag; items whose master was deleted are skipped, and the
    /// next rebuild discards them.
    /// </summary>
    public void InvalidateSectionSketchDisplays()
    {
      foreach (var renderSketchItem in renderSketchItems.Values)
      {
        if (!renderSketchItem.IsMasterDeletedOrStoppedMatchingOcc)
        {
          renderSketchItem.InvalidateSketchDisplay();
        }
      }
    }

    public void SetNeedUpdateDisplaysTrue()
    {
      needUpdateSectionSketchDisplays = true;
    }

    private void UpdateSectionSketchDisplays()
    {
      if (!needUpdateSectionSketchDisplays)
        return;

      needUpdateSectionSketchDisplays = false;

      // Collection, pruning and creation all run under one read traversal lock.
      using (new Document.TraversalLock(LockType.Read))
      {
        visibleNonEmptyOccs.Clear();
        // A nominal body can map to several sketch occurrences; the set keeps each one only once.
        var occToSketch = window.SectionSketches.BodyOccToSketchOcc;
        foreach (var rootPart in window.SectionSketches.RootParts)
          foreach (var body in window.WalkVisibleBodies(rootPart))
            if (body is INominalBody nominal)
              foreach (var sketchOcc in occToSketch.GetValues(nominal))
                if (sketchOcc.HasAnySketchCurves)
                  visibleNonEmptyOccs.Add(sketchOcc);

        // Removals go through the modifier rather than the dictionary while it is being
        // enumerated.
        using (var modifier = DictionaryHelper.GetModifier<ISectionSketch, RenderSketchItem>(renderSketchItems))
        {
          foreach (var pair in renderSketchItems)
          {
            // Example: when a sketch's body is hidden, the sketch leaves the visible set, so its
            // item is removed and disposed here.
            if (!visibleNonEmptyOccs.Contains(pair.Key) || pair.Value.IsMasterDeletedOrStoppedMatchingOcc)
            {
              modifier.Remove(pair.Key);
              Disposable.DisposeIfPossible(pair.Value);
            }
          }
        }

        using (var _ = SectionManager.SuspendCompaction())
        {
          foreach (var occ in visibleNonEmptyOccs)
          {
            // Existing items are reused, so only newly visible sketches get a new item.
            if (!renderSketchItems.TryGetValue(occ, out var item))
              renderSketchItems[occ] = RenderSketchItem.GetSketchItem(occ, new LineStyleRenderingKey(), null, true, false, Collections.EmptyArray<RenderSketchItem>.Default, window);
          }
        }
      }

      needUpdateSectionSketchDisplays = false;
    }

    public IEnumerable<SelectionHit> SelectSectionCurves(GraphicsScene scene, ICursorRay cursorRay)
    {
      UpdateSectionSketchDisplays();

      // The update has already run before this check, so state stays current even when no hits are
      // yielded.
      if (!window.ShowCrossSections)
        yield break;

      // The plane is null when no section is shown, and it is passed through as null to each
      // item's Select.
      IPlane sectionPlane = ((IHasSectionSiteReadOnly)scene.HostWindow).ShowSection ? ((IHasSectionSiteReadOnly)scene.HostWindow).SectionPlane : null;

      // These caches hold the last instance's transform, ray and plane. Consecutive sketches under
      // the same instance reuse them and skip recomputing the inverse; a change of instance
      // replaces them.
      ICursorRay cachedSketchToMasterCursorRay = null;
      Matrix cachedMasterToSketchOccTransform = null;
      IInstance cachedSketchWorldOcc = null;
      IPlane cachedSketchWorldOccSectionPlane = null;
      foreach (ISectionSketch sketch in visibleNonEmptyOccs)
      {
        ISectionSketchOcc sketchWorldOcc = sketch as ISectionSketchOcc;
        if (!renderSketchItems.TryGetValue(sketch, out var item))
          continue;
        // Sketches that are not occurrences use the world ray, the identity transform and the
        // scene plane unchanged.
        ICursorRay cursorInSketchWorldSpace = cursorRay;
        Matrix transformFromSketchMaster = Matrix.Identity;
        IPlane iplane = sectionPlane;
        if (sketchWorldOcc != null)
        {
          var instance = sketchWorldOcc.ImmediateInstance;
          if (instance == cachedSketchWorldOcc)
          {
            transformFromSketchMaster = cachedMasterToSketchOccTransform;
            cursorInSketchWorldSpace = cachedSketchToMasterCursorRay;
            iplane = cachedSketchWorldOccSectionPlane;
          }
          else
          {
            transformFromSketchMaster = sketchWorldOcc.TransformFromMaster;
            // The inverse of the master-to-occurrence transform carries the ray and plane into
            // master coordinates.
            cursorInSketchWorldSpace = cursorRay.CreateTransformedCopy(transformFromSketchMaster.Inverse);
            IPlane sketchWorldOccSectionPlane = sectionPlane?.CreateTransformedCopy(transformFromSketchMaster.Inverse);
            iplane = sketchWorldOccSectionPlane;
            cachedSketchWorldOcc = instance;
            cachedMasterToSketchOccTransform = transformFromSketchMaster;
            cachedSketchToMasterCursorRay = cursorInSketchWorldSpace;
            cachedSketchWorldOccSectionPlane = sketchWorldOccSectionPlane;
          }
        }
        // Hits are yielded as found; because the method is an iterator, nothing in it, including
        // the update, runs until the caller enumerates.
        foreach (SelectionHit selectionHit in item.Select(cursorInSketchWorldSpace, Occurrence.GetPathToMaster(sketch), transformFromSketchMaster, true, true, iplane, false, scene, scene.GetCrossSize()))
          yield return selectionHit;
      }
    }
  }
}
