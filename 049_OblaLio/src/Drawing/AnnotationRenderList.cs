/*
 * Builds and caches, for one drawing sheet, the list of annotations to render and an array of its
 * reference images, and rebuilds them only when something they depend on has changed. CheckUpdate
 * compares the session's update state, the document's update state and the document's completeness
 * with the values saved after the last successful rebuild, and calls Update only when one of them
 * differs. Update clears the item list and walks the sheet's children kind by kind, recording each
 * annotation with its visibility and color, while the images are sorted so the visible ones come
 * first. Clear resets the saved states to their empty values and drops the image data.
 */
#region Using directives

using OblaLio.Annotations;
using OblaLio.SessionCore;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Drawing;

#endregion

namespace OblaLio.Drawing
{
  internal class AnnotationRenderList
  {
    /// <summary>
    /// The sheet is kept for the object's whole lifetime; Update treats a null or deleted sheet as
    /// nothing to build.
    /// </summary>
    public AnnotationRenderList(IDrawingSheet sheet)
    {
      this.sheet = sheet;
    }

    /// <summary>
    /// Read-only wrapper over the live list, so callers see the results of later rebuilds but
    /// cannot add or remove items themselves.
    /// </summary>
    public ICollection<AnnotationRenderItem> Items
    {
      get { return items.AsReadOnly(); }
    }

    /// <summary>
    /// Null until the first successful Update and again after Clear; the first VisibleImagesCount
    /// entries are the visible images and the rest are hidden ones.
    /// </summary>
    public IRefImage[] Images
    {
      get { return images; }
    }

    public int VisibleImagesCount
    {
      get { return visibleImagesCount; }
    }

    /// <summary>
    /// Only the saved states and the image data are reset; the items and wasComplete stay as they
    /// are until the next Update rebuilds the list.
    /// </summary>
    public void Clear()
    {
      sessionState = OblaLio.SessionCore.SessionUpdateState.Empty;
      docState = ObjectId.Empty;
      images = null;
      visibleImagesCount = 0;
    }

    /// <returns>True if the list was actually updated. False if it was already up to date.</returns>
    internal bool CheckUpdate()
    {
      // All three inputs are read before the rebuild, so the values saved afterwards are exactly
      // the ones this call compared against.
      var newSessionState = Session.Current.CurrentSessionUpdateState;
      ObjectId newDocState = sheet.Context.Document.UpdateState;
      bool isComplete = sheet.Context.Document.IsComplete;
      // A rebuild needs a change in completeness, or a change in either the session state or the
      // document state.
      if (isComplete == wasComplete && (newSessionState == sessionState && newDocState == docState))
        return false;
      // States are saved only after a successful rebuild; if Update refuses because the sheet is
      // null or deleted, the old states stay and the next call tries again.
      if (Update())
      {
        sessionState = newSessionState;
        docState = newDocState;
        wasComplete = isComplete;
        return true;
      }
      return false;
    }

    /// <returns>True if the list was actually updated.</returns>
    private bool Update()
    {
      // Nothing is cleared on this path, so the previous items and images remain available to
      // callers.
      if (sheet == null || sheet.IsDeleted) return false;

      items.Clear();

      // Every visibility and color lookup below takes the sheet as the override source.
      IHasVisualOverride visual = sheet;

      // Get the images, with visible ones at the beginning of the array
      IList<IRefImage> images = sheet.GetChildren<IRefImage>();
      // Visible images fill from index 0 upward and hidden ones from the end downward, so hidden
      // ones land in reverse order: for A visible, B hidden, C visible and D hidden the array is
      // A, C, D, B and the visible count is 2.
      this.images = new IRefImage[images.Count];
      visibleImagesCount = 0;
      int count = images.Count;
      foreach (IRefImage image in images)
      {
        if (AppearanceHelper.IsVisible(image, visual))
          this.images[visibleImagesCount++] = image;
        else
          this.images[--count] = image;
      }
      // Tables
      foreach (ITable table in sheet.GetChildren<ITable>())
      {
        // Suppressed tables are left out entirely rather than added as invisible; the same check
        // is made for notes, hole tables, bolt circles, welding symbols, datum feature symbols,
        // feature control frames and barcode labels, but not for the other kinds.
        if (table.IsSuppressed) continue;
        // Items are appended grouped by kind in this fixed order, tables first and barcode labels
        // last.
        AnnotationRenderItem item = new AnnotationRenderItem();
        item.visible = AppearanceHelper.IsVisible(table, visual);
        item.color = AppearanceHelper.GetColor(table, visual);
        item.annotation = table;
        items.Add(item);
      }
      // Notes
      foreach (INote note in sheet.GetChildren<INote>())
      {
        if (note.IsSuppressed) continue;
        AnnotationRenderItem item = new AnnotationRenderItem();
        item.visible = AppearanceHelper.IsVisible(note, visual);
        item.color = AppearanceHelper.GetColor(note, visual);
        item.annotation = note;
        items.Add(item);
      }
      // Leader line
      foreach (ILeader leader in sheet.GetChildren<ILeader>())
      {
        AnnotationRenderItem item = new AnnotationRenderItem();
        item.visible = AppearanceHelper.IsVisible(leader, visual);
        item.color = AppearanceHelper.GetColor(leader, visual);
        item.annotation = leader;
        items.Add(item);
      }
      // Virtual sharp
      foreach (IVirtualSharpPresentation virtualsharp in sheet.GetChildren<IVirtualSharpPresentation>())
      {
        AnnotationRenderItem item = new AnnotationRenderItem();
        item.visible = AppearanceHelper.IsVisible(virtualsharp, visual);
        item.color = AppearanceHelper.GetColor(virtualsharp, visual);
        item.annotation = virtualsharp;
        items.Add(item);
      }
      // Dimensions
      foreach (IDimensionPresentation dim in sheet.GetChildren<IDimensionPresentation>())
      {
        AnnotationRenderItem item = new AnnotationRenderItem();
        item.visible = AppearanceHelper.IsVisible(dim, visual);
        item.color = AppearanceHelper.GetColor(dim, visual);
        item.annotation = dim;
        items.Add(item);
      }
      // Surface finish
      foreach (ISurfaceFinish surfFin in sheet.GetChildren<ISurfaceFinish>())
      {
        AnnotationRenderItem item = new AnnotationRenderItem();
        item.visible = AppearanceHelper.IsVisible(surfFin, visual);
        item.color = AppearanceHelper.GetColor(surfFin, visual);
        item.annotation = surfFin;
        items.Add(item);
      }
      // Block Instances (Custom Annotations)
      foreach (IBlockInstance blockInstance in sheet.GetChildren<IBlockInstance>())
      {
        AnnotationRenderItem item = new AnnotationRenderItem();
        item.visible = AppearanceHelper.IsVisible(blockInstance, visual);
        item.color = AppearanceHelper.GetColor(blockInstance, visual);
        item.annotation = blockInstance;
        items.Add(item);
      }
      // Hole table
      foreach (IHoleTable holetable in sheet.GetChildren<IHoleTable>())
      {
        if (holetable.IsSuppressed) continue;
        AnnotationRenderItem item = new AnnotationRenderItem();
        item.visible = AppearanceHelper.IsVisible(holetable, visual);
        item.color = AppearanceHelper.GetColor(holetable, visual);
        item.annotation = holetable;
        items.Add(item);
      }
      // Bolt circle
      foreach (IBoltCircle boltcircle in sheet.GetChildren<IBoltCircle>())
      {
        if (boltcircle.IsSuppressed) continue;
        AnnotationRenderItem item = new AnnotationRenderItem();
        item.visible = AppearanceHelper.IsVisible(boltcircle, visual);
        item.color = AppearanceHelper.GetColor(boltcircle, visual);
        item.annotation = boltcircle;
        items.Add(item);
      }
      // Datum Callout
      foreach (IDatumCallout datumcallout in sheet.GetChildren<IDatumCallout>())
      {
        AnnotationRenderItem item = new AnnotationRenderItem();
        item.visible = AppearanceHelper.IsVisible(datumcallout, visual);
        item.color = AppearanceHelper.GetColor(datumcallout, visual);
        item.annotation = datumcallout;
        items.Add(item);
      }
      // Welding Symbol
      foreach (IWeldingSymbol weldingSymbol in sheet.GetChildren<IWeldingSymbol>())
      {
        if (weldingSymbol.IsSuppressed) continue;
        AnnotationRenderItem item = new AnnotationRenderItem();
        item.visible = AppearanceHelper.IsVisible(weldingSymbol, visual);
        item.color = AppearanceHelper.GetColor(weldingSymbol, visual);
        item.annotation = weldingSymbol;
        items.Add(item);
      }
      // Custom Object
      foreach (ICustomObject customObject in sheet.GetChildren<ICustomObject>())
      {
        // Custom objects get a fixed black color instead of a looked-up one, and their visibility
        // is checked through their IHasLayer interface.
        AnnotationRenderItem item = new AnnotationRenderItem {visible = AppearanceHelper.IsVisible(customObject as IHasLayer, visual), color = Color.Black, annotation = customObject};
        items.Add(item);
      } 
      // Datum Feature Symbol
      foreach (IDatumFeatureSymbol datumfeaturesymbol in sheet.GetChildren<IDatumFeatureSymbol>())
      {
        if (datumfeaturesymbol.IsSuppressed) continue;
        AnnotationRenderItem item = new AnnotationRenderItem();
        item.visible = AppearanceHelper.IsVisible(datumfeaturesymbol, visual);
        item.color = AppearanceHelper.GetColor(datumfeaturesymbol, visual);
        item.annotation = datumfeaturesymbol;
        items.Add(item);
      }
      // Feature Control Frame Symbol
      foreach (IFeatureControlFrameSymbol feaconfrasym in sheet.GetChildren<IFeatureControlFrameSymbol>())
      {
        if (feaconfrasym.IsSuppressed) continue;
        AnnotationRenderItem item = new AnnotationRenderItem();
        item.visible = AppearanceHelper.IsVisible(feaconfrasym, visual);
        item.color = AppearanceHelper.GetColor(feaconfrasym, visual);
        item.annotation = feaconfrasym;
        items.Add(item);
      }
      // BarcodeLabel
      foreach (IBarcodeLabel barcodelabel in sheet.GetChildren<IBarcodeLabel>())
      {
        if (barcodelabel.IsSuppressed) continue;
        AnnotationRenderItem item = new AnnotationRenderItem();
        item.visible = AppearanceHelper.IsVisible(barcodelabel, visual);
        item.color = AppearanceHelper.GetColor(barcodelabel, visual);
        item.annotation = barcodelabel;
        items.Add(item);
      }
      // Also returns true when the sheet has no children, which leaves an empty item list and an
      // empty image array.
      return true;
    }

    readonly IDrawingSheet sheet;
    readonly List<AnnotationRenderItem> items = new List<AnnotationRenderItem>();
    IRefImage[] images;
    int visibleImagesCount;
    /// <summary>
    /// Both start at their empty values and wasComplete starts false, so the first CheckUpdate
    /// skips the rebuild only if the current states are also empty and the document is incomplete.
    /// </summary>
    OblaLio.SessionCore.SessionUpdateState sessionState = OblaLio.SessionCore.SessionUpdateState.Empty;
    ObjectId docState = ObjectId.Empty;
    bool wasComplete;
  }
}
