namespace OblaLio.UserInterface
{
  using System.Collections.Generic;
  using OblaLio.Collections;
  using OblaLio.Drawing;
  using OblaLio.Sketch;

  /// <summary>
  /// Defines the <see cref="SketchPopupHelper" />
  /// </summary>
  public static class SketchPopupHelper
  {
    #region Private Methods

    /// <summary>
    /// The AddPopupMenuGroup
    /// </summary>
    /// <param name="window">The window<see cref="IInteractionWindow"/></param>
    /// <param name="e">The e<see cref="MenuEventArgs"/></param>
    /// <param name="index">The index<see cref="int"/></param>
    /// <param name="itemAdder">The itemAdder<see cref="AddPopupMenuItems"/></param>
    /// <returns>The <see cref="int"/></returns>
    private static int AddPopupMenuGroup(IInteractionWindow window, MenuEventArgs e, int index, AddPopupMenuItems itemAdder)
    {
      var groupIndex = index;
      // The adder gets the start index and returns the next free slot; the two are equal when
      // nothing was added.
      index = itemAdder(window, e, index);
      if (index > groupIndex)
      {
        // A separator is added only after a group that added items, so empty groups leave no stray
        // separators.
        e.InsertMenuSeparator(index++);
      }

      return index;
    }

    /// <summary>
    /// The AddSketchMenuItems
    /// </summary>
    /// <param name="window">The window<see cref="IInteractionWindow"/></param>
    /// <param name="e">The e<see cref="MenuEventArgs"/></param>
    /// <param name="addDimensions">The addDimensions<see cref="bool"/></param>
    public static void AddSketchMenuItems(IInteractionWindow window, MenuEventArgs e, bool addDimensions)
    {
      // Items are added only outside sketch mode, and the group always starts at the top of the
      // menu.
      if (window.SectionMode != SectionMode.Sketch)
      {
        var index = 0;

        // sketchy dimensions
        if (addDimensions)
        {
          // The returned index is unused because this is the only group.
          AddPopupMenuGroup(window, e, index, AddSketchDimensionMenuItems);
        }
      }
    }

    /// <summary>
    /// The AddSketchDimensionMenuItems
    /// </summary>
    /// <param name="window">The window<see cref="IInteractionWindow"/></param>
    /// <param name="e">The e<see cref="MenuEventArgs"/></param>
    /// <param name="index">The index<see cref="int"/></param>
    /// <returns>The <see cref="int"/></returns>
    private static int AddSketchDimensionMenuItems(IInteractionWindow window, MenuEventArgs e, int index)
    {
      var vertexDimensionCount = 0;
      foreach (var dimension in Walk.Filter<SketchVertexDimension>(window.RootUIObject.UIObjects))
      {
        ++vertexDimensionCount;
      }
      // Dimension entries need at least two sketch vertex dimensions; with fewer the menu stays
      // unchanged.
      if (vertexDimensionCount < 2)
      {
        return index;
      }

      e.InsertMenuItem(index++, "UIDimensionCartesian");
      e.InsertMenuItem(index++, "UIDimensionPolar");

      // The angular and distance entries also need a selected dimension.
      if (SketchDimensionHelper.GetSelectedDimension(window) != null)
      {
        e.InsertMenuItem(index++, "UIDimensionAngular");
        e.InsertMenuItem(index++, "UIDimensionDistance");
        e.InsertMenuItem(index++, "UIDimensionDirectedDistance");
      }

      return index;
    }

    #endregion Private Methods

    #region Static Custom Methods

    /// <summary>
    /// The GetSelectedAndPreselectedSketchCurves
    /// </summary>
    /// <param name="window">The window<see cref="IInteractionWindow"/></param>
    /// <returns>The <see cref="ICollection{ISketchCurve}"/></returns>
    public static ICollection<OblaLio.Sketch.ISketchCurve> GetSelectedAndPreselectedSketchCurves(IInteractionWindow window)
    {
      return GetSelectedAndPreselectedSketchCurves(window, null);
    }

    /// <summary>
    /// The GetSelectedAndPreselectedSketchCurves
    /// </summary>
    /// <param name="window">The window<see cref="IInteractionWindow"/></param>
    /// <param name="isSectionCurve">The isSectionCurve<see cref="bool?"/></param>
    /// <returns>The <see cref="ICollection{ISketchCurve}"/></returns>
    public static ICollection<OblaLio.Sketch.ISketchCurve> GetSelectedAndPreselectedSketchCurves(IInteractionWindow window, bool? isSectionCurve)
    {
      if (window == null)
      {
        // A null window or root context gives a shared empty collection, not a new list.
        return EmptyCollection<ISketchCurve>.Default;
      }

      IInteractionContext context = window.RootContext;
      if (context == null)
      {
        return EmptyCollection<ISketchCurve>.Default;
      }

      var curves = new List<ISketchCurve>();
      var selectedCurves = context.FilterSelection<ISketchCurve>();
      var preselectedCurve = context.Preselection as ISketchCurve;
      // With a filter value, only curves whose IsGeneratedCurve equals it are kept; null keeps all
      // of them.
      if (isSectionCurve.HasValue)
      {
        foreach (var curve in selectedCurves)
        {
          if (curve.IsGeneratedCurve == isSectionCurve)
          {
            curves.Add(curve);
          }
        }
      }
      else
      {
        curves.AddRange(selectedCurves);
      }

      // The hovered curve is appended at most once, after the selection, and must pass the same
      // filter.
      if (preselectedCurve != null && !selectedCurves.Contains(preselectedCurve))
      {
        if (!isSectionCurve.HasValue || preselectedCurve.IsGeneratedCurve == isSectionCurve)
        {
          curves.Add(preselectedCurve);
        }
      }
      return curves;
    }

    /// <summary>
    /// The GetSelectedCurvePoints
    /// </summary>
    /// <param name="window">The window<see cref="IInteractionWindow"/></param>
    /// <returns>The <see cref="ICollection{ICurvePoint}"/></returns>
    public static ICollection<OblaLio.Sketch.ICurvePoint> GetSelectedCurvePoints(IInteractionWindow window)
    {
      // Selection and preselection are both reduced to their masters, so the duplicate check
      // compares masters.
      var selection = new List<ICurvePoint>(Occurrence.GetMasters<ICurvePoint>(window.RootContext.FilterSelection<ICurvePoint>()));
      var preselection = Occurrence.GetMaster(window.RootContext.Preselection) as ICurvePoint;
      if (preselection != null && !selection.Contains(preselection))
      {
        selection.Add(preselection);
      }

      return selection;
    }

    /// <summary>
    /// The CanSelectionBeMirror
    /// </summary>
    /// <param name="context">The context<see cref="IInteractionContext"/></param>
    /// <returns>The <see cref="bool"/></returns>
    public static bool CanSelectionBeMirror(IInteractionContext context)
    {
      if (context != null)
      {
        // A missing mirror bucket is treated as an empty target set.
        if (!context.BucketSelections.TryGetValue(SelectionBucket.SketchMirror, out ICollection<IEvaluation> mirrorTarget))
        {
          mirrorTarget = EmptyCollection<IEvaluation>.Default;
        }

        // The preselection is checked together with the selection; only the targeted result is
        // used.
        SketchMirrorHelper.CheckMirrorObject(Walk.Over(context.Selection, context.Preselection), mirrorTarget, context.SketchingPlane, out bool targeted, out bool _);
        return targeted;
      }

      return false;
    }

    #endregion Static Custom Methods

    #region Nested Types

    /// <summary>
    /// Defines a new delegate type that mirrors the method
    /// signature for each of the helper methods above.
    ///
    /// The parameters are:
    /// @param IInteractionWindow window
    /// @param MenuEventArgs      e            The menu to add items to
    /// @param Integer            index        Index to start
    ///
    /// The return value is:
    /// @returns Integer    Index of the next menu item placement
    /// </summary>
    private delegate int AddPopupMenuItems(IInteractionWindow window, MenuEventArgs e, int index);

    #endregion Nested Types
  }
}
