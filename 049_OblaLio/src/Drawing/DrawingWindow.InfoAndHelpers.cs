using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;


namespace OblaLio.Drawing {
	/// <summary>
	/// A default instance has a null sheet, id 0 and zero backup paper size. Only the window-based
	/// constructor fills the backup size.
	/// </summary>
	public class CreateDrawingWindowInfo {
		private readonly IDrawingSheet sheet;
		private readonly int id;
		private readonly double backupWidth;
		private readonly double backupHeight;

		public IDrawingSheet Sheet => sheet;
		public int Id => id;

		public CreateDrawingWindowInfo() {}
		public CreateDrawingWindowInfo(IDrawingSheet sheet) {
  this.sheet = sheet;
		}
		public CreateDrawingWindowInfo(IDrawingSheet sheet, int id) {
  this.sheet = sheet;
  this.id = id;
		}
		public CreateDrawingWindowInfo(DrawingWindow window) {
  sheet = window.Sheet;
  id = window.Id;
  backupWidth = window.PaperWidth;
  backupHeight = window.PaperHeight;
		}
		internal double BackupWidth => this.backupWidth;
		internal double BackupHeight => this.backupHeight;

		public override string ToString() => base.ToString() + ": Sheet=" + sheet + ", window id=" + id;
	}

	internal sealed class DrawingWindowSectionSketchList : WindowSectionSketchList {
		private readonly LittleDictionary<IPlanarCrossSection, IPlane> crossSectionPlanes = new LittleDictionary<IPlanarCrossSection, IPlane>();

		public DrawingWindowSectionSketchList(DrawingWindow window) : base(window) { }

		protected override bool TryGetObjectInRootPartMasterSpace<TEvaluation>(TEvaluation obj, out TEvaluation objInRootPartSpace, out IList<IInstance> path) {
  objInRootPartSpace = DrawingViewHelper.ConvertToModelSpace(obj, out path);
  // This tests the converted result.
  return objInRootPartSpace is not null;
		}

		[System.Diagnostics.Conditional("DEBUG")]
		private void AssertCorrectModelSpace<TEvaluation>(TEvaluation obj, TEvaluation objInRootPartSpace) where TEvaluation : class, IEvaluation {
  // The result is discarded. The call runs only in DEBUG builds.
  TEvaluation justForUnitTesting;
  Part.TryGetObjectInRootPartMasterSpace(obj, out justForUnitTesting);
		}

		protected override IEnumerable<KeyValuePair<IPart, ICollection<Pair<IPlane, IDesignSection>>>> GetSectionPlanesAndUpdateDeterminants() {
  DrawingWindow window = (DrawingWindow)Window;
  MultiValueDictionary<IPart, Pair<IPlane, IDesignSection>> planesForParts = new MultiValueDictionary<IPart, Pair<IPlane, IDesignSection>>();
  // Rebuilt on every call, so DeterminantsOutOfDate compares against the most recent collection.
  crossSectionPlanes.Clear();

  foreach (IDrawingView view in window.Sheet.Views) {
   IPart rootPart = view.RootPart;
   if (rootPart is null)
    continue;

   // When the current part instance path refers to this view, I need
   // to include window.SectionPlane in the set of planes for the root part
   // of the view because SectionHelper.Update will cause the section plane
   // to go onto the root part since this is the first plane it encounters.
   // If not, causing a view to activate will delete its section plane
   // which is not the desired user experience.
   IPlane viewSectionPlane = null;
   // Only a path of length one that points at this very view counts as the current part.
   if (window.CurrentPartInstancePath.Count == 1 && view == window.CurrentPartInstancePath[0])
    viewSectionPlane = window.SectionPlane;

   foreach (IPlanarCrossSection cs in Walk.Filter<IPlanarCrossSection>(view.CrossSectionInfoTable.Keys)) {
    IPlane drawingPlane = cs.SectionPlane;
    // The same cross-section plane is stored in drawing space for change detection and in
    // transformed form for the part.
    IPlane partPlane = drawingPlane.CreateTransformedCopy(view.TransformToSheet);

    IDesignSection section;
    if (!DrawingSectionDatabase.Instance.TryGetResult(view, cs, out section))
     section = null; // to make sure I broadcast sketches even if results aren't ready yet.

    planesForParts.Add(rootPart, new Pair<IPlane, IDesignSection>(partPlane, section));
    crossSectionPlanes[cs] = drawingPlane;
    // if the plane from the drawing equals window.SectionPlane, then
    // I should use window.DesignSection, so I clear viewSectionPlane to be safe.
    if (viewSectionPlane is not null && Plane.Coincident(partPlane, viewSectionPlane))
     viewSectionPlane = null;
   }
   // if neither the current part is on this view, nor one of its
   // cross sections, I include the window.SectionPlane in the set of planes
   // to go on the root part of the view.
   // Otherwise viewing a part which was sectioned on another view
   // could cause a round trip, where we would change the section plane of
   // the part on the other view to the previous SectionPlane of window,
   // which could be something not represented in designSketches at all.
   if (viewSectionPlane is not null)
    planesForParts.Add(rootPart, new Pair<IPlane, IDesignSection>(viewSectionPlane, window.DesignSection));
  }
  return planesForParts;
		}

		/// <summary>
		/// Returns true if any cross section was added or removed, or if its plane no longer
		/// coincides with the stored one.
		/// </summary>
		protected override bool DeterminantsOutOfDate {
			get {
    List<IPlanarCrossSection> toUpdate = new List<IPlanarCrossSection>();
    DrawingWindow window = (DrawingWindow)Window;
    foreach (IDrawingView view in window.Sheet.Views) {
     foreach (IPlanarCrossSection cs in Walk.Filter<IPlanarCrossSection>(view.CrossSectionInfoTable.Keys)) {
      if (!crossSectionPlanes.ContainsKey(cs))
       return true;
      if (!Plane.Coincident(crossSectionPlanes[cs], cs.SectionPlane))
       return true;
      toUpdate.Add(cs);
     }
    }

    // Catches cross sections that were stored but have since left every view.
    foreach (IPlanarCrossSection oldCs in crossSectionPlanes.Keys) {
     if (!toUpdate.Contains(oldCs))
      return true;
    }

    return false;
			}
		}
	}

	public class DrawingWindowHelper {
		/// <summary>
		/// One flag per thread. It is created lazily, because the initializer of a ThreadStatic
		/// field runs only on the first thread.
		/// </summary>
		[ThreadStatic]
		private static Flag skipDebugAssertWhenModifyingFormat = null;

		public static IDrawingSheet TryGetSheet(IInteractionWindow window) {
  if (window is null)
   return null;
  IDrawingSheetContext activeContext = window.GetActiveContext<IDrawingSheetContext>();
  return activeContext is not null ? activeContext.Sheet : null;
		}

		/// <summary>
		/// Returns <b>true</b> if <b>window</b> is not a drawing editor window,
		/// if activating this window would make it a drawing editor window, or if
		/// the drawing editor window is sketching on a part in its view instead
		/// of on the drawing sheet.
		/// In other words, only return false if <b>window</b> /is/ currently and
		/// active authoring a drawing sheet.
		/// </summary>
		public static bool SketchingOnPart(IInteractionWindow window) {
  // Any window that is not a DrawingWindow counts as sketching on a part.
  return window is not DrawingWindow drawingWindow || drawingWindow.SketchingOnPart;
		}

		public static Flag SkipDebugAssertWhenModifyingFormat {
			get {
    if (skipDebugAssertWhenModifyingFormat is null)
     skipDebugAssertWhenModifyingFormat = new Flag(false);
    return skipDebugAssertWhenModifyingFormat;
			}
		}

		public static void RenameLayers(IPresentation presentation, string suffix) {

  // Layer renames are wrapped in the flag so that the format-modification check is skipped while
  // they run.
  using (new SetFlag(SkipDebugAssertWhenModifyingFormat, true, true)) {
   foreach (ILayer layer in presentation.Layers)
    layer.Name = layer.Name + suffix;
  }
		}

		/// <summary>
		/// The body is empty, so this handler does nothing.
		/// </summary>
		public static void AssertNotModifyingFormat(object sender, SubjectEventArgs<IDocument> e) {
		}
	}
}
