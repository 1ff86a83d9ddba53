using System;
using System.Collections.Generic;

using OblaLio.Numeric;
using OblaLio.Geometry;
using OblaLio.Drawing;
using OblaLio.Annotations;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
  // "Safe with exceptions" in this context means that on exception there will be no state change of any persistent
  // (saved) data (like geometry or text, etc.). However exceptions may still leave the UI in some arbitrary state.
  public static class CarGridHelper
  {
    #region Public static methods

    /// <summary>
    /// A grid counts as visible only when it hangs directly under a sheet, that sheet has a plane,
    /// and the geometry for that plane is valid; only then is the appearance setting consulted.
    /// </summary>
    public static bool IsCarGridVisible(ICarGridPresentation carGridPresent)
    {
      var view = carGridPresent.Parent as IDrawingSheet;

      if (view == null)
        return false;

      IPlane presentationPlane = view.Plane;
      if (presentationPlane == null)
        return false;

      var geometry = carGridPresent.GetGeometry(presentationPlane);
      if (geometry == null || !geometry.IsValid)
        return false;

      return AppearanceHelper.IsVisible(carGridPresent, view);
    }

    /// <summary>
    /// All-or-nothing: if any single entry yields no arrows, the result is false. On that early
    /// return, the out collection keeps the arrows gathered so far instead of being reset to empty.
    /// </summary>
    public static bool TryGetCrossSectionArrowsFromSelection(Converter<IEvaluation, ICollection<ICrossSectionArrow>> convert, ICollection<IEvaluation> selection,
      out ICollection<ICrossSectionArrow> arrows)
    {
      // Set before the argument checks so the out value is never null, even on the false returns.
      arrows = EmptyCollection<ICrossSectionArrow>.Default;

      if (selection == null || selection.Count < 1 || convert == null)
        return false;

      arrows = new List<ICrossSectionArrow>();
      foreach (IEvaluation eval in selection)
      {
        ICollection<ICrossSectionArrow> arrowsFromSel;
        if (TryGetCrossSectionArrowsFromEvaluation(convert, eval, out arrowsFromSel))
        {
          // Different selected items (an arrow and one of its handles) can resolve to the same
          // arrow, so duplicates are skipped.
          foreach (var arrow in arrowsFromSel)
            if (!arrows.Contains(arrow))
              arrows.Add(arrow);
        }
        else
          return false;
      }

      return true;
    }

    // Safe with exceptions
    public static void SetCarGridVisibility(IEvaluation eval, bool visible, bool allowLinear)
    {
      ICarGridPresentation carGridPresent;
      // Hiding never creates anything: with no existing presentation and visible == false, the
      // method returns without change.
      if (TryGetCarGridPresentationFromPreselectionOrSingleSelection(eval, out carGridPresent))
      {
        // If not visible - nothing else to do
        if (!visible)
        {
          // Only the master override is cleared here; AllowLinearGrid keeps its previous value
          // while the grid is hidden.
          carGridPresent.MasterOverrideVisibility = false;
          return;
        }

        // Car grid presentation found - update properties if needed

        carGridPresent.MasterOverrideVisibility = true;

        carGridPresent.AllowLinearGrid = allowLinear;
      }
      else
      {
        // No car grid present but we want it visible

        // Do nothing if we want show a car grid by default (no preselection or selection detected)
        if (!visible)
          return;

        // Create car grid and visibility is automatically managed by presentation object
        IDrawingView view = eval as IDrawingView;
        // The suitability check runs first, so the creation result below can be ignored. That
        // creation does not set MasterOverrideVisibility.
        if (view == null || !CarGridHelper.IsViewSuitableForCarGrid(view))
          return;
        ICarGridPresentation newCarGridPresent;
        // Passes recalcExtents = false, so if a presentation already exists for the view, its
        // extents are left as they are.
        CarGridHelper.TryCreateCarGridPresentation(allowLinear, view, out newCarGridPresent); // Is checked by IsViewSuitableForCarGrid
      }
    }

    // Returns true if selection is not empty AND all objects in the collection are ICarGridPresentation
    public static bool TryGetCarGridPresentationsFromSelection(ICollection<IEvaluation> selection, out ICollection<ICarGridPresentation> carGrids)
    {
      // Follows the same all-or-nothing rule as TryGetCrossSectionArrowsFromSelection. Views and
      // extents handles of the same grid collapse to one entry.
      carGrids = EmptyCollection<ICarGridPresentation>.Default;

      if (selection == null || selection.Count < 1)
        return false;

      carGrids = new List<ICarGridPresentation>();
      foreach (IEvaluation eval in selection)
      {
        ICarGridPresentation presentation;
        if (CarGridHelper.TryGetCarGridPresentationFromPreselectionOrSingleSelection(eval, out presentation))
        {
          if (!carGrids.Contains(presentation))
            carGrids.Add(presentation);
        }
        else
          return false;
      }

      return true;
    }

    // Extracts arrow(s) from user input or returns empty collection
    public static ICollection<ICrossSectionArrow> ExtractArrowsFromArrows(IEvaluation input)
    {
      if (input == null)
        return EmptyCollection<ICrossSectionArrow>.Default;

      // Input an arrow?
      ICrossSectionArrow arrow = input as ICrossSectionArrow;
      if (arrow != null)
        return new ICrossSectionArrow[]{arrow};

      // Input something else?
      // * extract parent object and return it...

      ICrossSectionArrowLengthHandle lenHand = input as ICrossSectionArrowLengthHandle;
      // Each handle kind maps back to its owning arrow. A handle with no parent falls through to
      // the next test and finally to the empty result.
      if (lenHand != null && lenHand.Parent != null)
        return new ICrossSectionArrow[]{lenHand.Parent};

      ICrossSectionArrowSideOffsetHandle offHand = input as ICrossSectionArrowSideOffsetHandle;
      if (offHand != null && offHand.Parent != null)
        return new ICrossSectionArrow[]{offHand.Parent};

      ICrossSectionArrowSegmentHandle segHand = input as ICrossSectionArrowSegmentHandle;
      if (segHand != null && segHand.Parent != null)
        return new ICrossSectionArrow[]{segHand.Parent};

      ICrossSectionArrowAlignedSectionEndHandle endHand = input as ICrossSectionArrowAlignedSectionEndHandle;
      // The aligned-section end handle sits one level deeper, so the arrow is its parent's parent.
      if (endHand != null && endHand.Parent != null && endHand.Parent.Parent != null)
        return new ICrossSectionArrow[]{endHand.Parent.Parent};

      ICrossSectionArrowPrincipalHandle axHand = input as ICrossSectionArrowPrincipalHandle;
      if (axHand != null && axHand.Parent != null)
        return new ICrossSectionArrow[]{axHand.Parent};

      return EmptyCollection<ICrossSectionArrow>.Default;
    }

    // Extracts all arrows from the view or returns empty collection
    public static ICollection<ICrossSectionArrow> ExtractArrowsFromDrawingView(IEvaluation input)
    {
      if (input == null)
        return EmptyCollection<ICrossSectionArrow>.Default;

      IDrawingView view = input as IDrawingView;
      if (view == null)
        return EmptyCollection<ICrossSectionArrow>.Default;

      return DrawingViewHelper.GetAllArrowsOnView(view);
    }

    public static bool TryGetCrossSectionArrowsFromEvaluation(Converter<IEvaluation, ICollection<ICrossSectionArrow>> convert,
      IEvaluation eval, out ICollection<ICrossSectionArrow> arrows)
    {
      arrows = EmptyCollection<ICrossSectionArrow>.Default;

      if (convert == null)
        return false;

      arrows = convert(eval);

      // A converter that returns null or an empty collection counts as failure, although the out
      // value then holds whatever the converter returned.
      return arrows != null && arrows.Count > 0;
    }

    public static void AddShowCarGridDescriptionMenuItem(IInteractionWindow window, MenuEventArgs e)
    {
      if (!License.Instance.IsEngineer)
        return;

      // Only working in drawing contexts - shared with DisplayDrawViewContext
      if (!(window.RootContext is IDrawingSheetContext))
        return;

      ICollection<ICrossSectionArrow> arrows;
      // The menu entry is offered if one arrow already shows the description, so it can be toggled
      // off, or if one arrow can compute a new one.
      if (CarGridHelper.TryGetCrossSectionArrowsFromSelection(CarGridHelper.ExtractArrowsFromArrows, window.RootContext.Selection, out arrows))
      {
        if (CarGridHelper.HasAtLeastOneArrowWithCarGridDescriptionReference(arrows) || CarGridHelper.IsAtLeastOneArrowSuitableForCarGridDescription(arrows))
          e.InsertMenuItem(0, "ShowCarGridDescription");
      }
    }

    // Returns car grid presentation or null
    public static bool TryGetCarGridPresentationFromPreselectionOrSingleSelection(IEvaluation preselectionOrSingleSelection, out ICarGridPresentation carGridPresent)
    {
      carGridPresent = null;

      if (preselectionOrSingleSelection == null)
        return false;

      // User selected a view, preselected if only one selected
      IDrawingView view = preselectionOrSingleSelection as IDrawingView;
      // A view resolves through the sheet's presentations. An extents handle is tried only when no
      // presentation was found for a view.
      if (view != null)
        TryGetCarGridPresentation(view, out carGridPresent);

      // User changed car grid extents - model space staff
      if (carGridPresent == null)
      {
        ICarGridPresentationExtentsHandle handle = preselectionOrSingleSelection as ICarGridPresentationExtentsHandle;
        if (handle != null)
          carGridPresent = handle.Parent;
      }

      return carGridPresent != null;
    }

    // Returns valid selection or empty collections
    public static bool TryGetValidSelectionForShowCarGridItem(ICollection<IEvaluation> selection, out ICollection<IDrawingView> views, out ICollection<ICarGridPresentationExtentsHandle> handles)
    {
      views = EmptyCollection<IDrawingView>.Default;
      handles = EmptyCollection<ICarGridPresentationExtentsHandle>.Default;

      if (selection == null || selection.Count < 1)
        return false;

      views   = new List<IDrawingView>();
      handles = new List<ICarGridPresentationExtentsHandle>();

      foreach (IEvaluation eval in selection)
      {
        IDrawingView view = eval as IDrawingView;
        if (view != null)
          views.Add(view);
        else
        {
          ICarGridPresentationExtentsHandle handle = eval as ICarGridPresentationExtentsHandle;
          if (handle != null)
            handles.Add(handle);
          else
            return false;
        }
      }

      return true;
    }

    public static void TryAddShowCarGridMenuItem(IInteractionWindow window, MenuEventArgs e)
    {
      if (!License.Instance.IsEngineer)
        return;

      if (window == null || e == null)
        return;

      // Only working in drawing contexts - shared with DisplayDrawViewContext
      IDrawingSheetContext sheetContext = window.RootContext as IDrawingSheetContext;
      if (sheetContext == null)
        return;

      ICollection<IDrawingView> views;
      ICollection<ICarGridPresentationExtentsHandle> handles;

      if (CarGridHelper.TryGetValidSelectionForShowCarGridItem(window.RootContext.Selection, out views, out handles))
      {
        // Starts true, so a selection of only extents handles, with no views, always gets the menu
        // item.
        bool suitable = true;
        foreach (IDrawingView view in views)
        {
          ICarGridPresentation carGridPres;
          if (TryGetCarGridPresentationFromPreselectionOrSingleSelection(view, out carGridPres))
          {
            IDrawingSheet sheet = window.Object as IDrawingSheet;
            // The whole method returns without adding the item if the window object is not a live
            // sheet or has no plane, even when other views would qualify.
            if (sheet == null || sheet.IsDeleted)
              return;

            IPlane presentationPlane = sheet.Plane;
            if (presentationPlane == null)
              return;

            ICarGridGeometry geometry = carGridPres.GetGeometry(presentationPlane);
            suitable = geometry != null && geometry.IsValid;
          }
          else
            suitable = CarGridHelper.IsViewSuitableForCarGrid(view);

          // Stops at the first suitable view. A view after it is never tested, and after a full
          // loop only the last view's result counts.
          if (suitable)
            break;
        }

        // Add menu item if at least one view is suitable
        if (suitable)
          e.InsertMenuItem(0, "ToggleCarGrid");
      }
    }

    public static void TryAddShowBendDimensionsItem(IInteractionWindow window, MenuEventArgs e)
    {
      if (!License.Instance.IsEngineer)
        return;

      if (window == null || e == null)
        return;

      // Only working in drawing contexts - shared with DisplayDrawViewContext
      IDrawingSheetContext sheetContext = window.RootContext as IDrawingSheetContext;
      if (sheetContext == null)
        return;

      ICollection<IDrawingView> views;
      if (DrawingViewHelper.TryGetViewSelectionSet(window.RootContext.Selection, out views))
      {
        // Views without a root part leave the flag unchanged, so a selection of only such views
        // still gets the item.
        bool suitable = true;
        foreach (IDrawingView view in views)
        {
          IPart rootPart = view.RootPartMaster;
          if (rootPart != null)
          {
            suitable = (rootPart.Type == PartType.Design);
            if (suitable)
              break;
          }
        }

        // Add menu item if at least one designpart is suitable
        if (suitable)
          e.InsertMenuItem(0, "ToggleBendDimensions");
      }
    }

    public static void TryAddToggleViewLockedItem(IInteractionWindow window, MenuEventArgs e)
    {
      if (window == null || e == null)
        return;

      // Only working in drawing contexts - shared with DisplayDrawViewContext
      IDrawingSheetContext sheetContext = window.RootContext as IDrawingSheetContext;
      if (sheetContext == null)
        return;

      ICollection<IDrawingView> views;
      if (DrawingViewHelper.TryGetValidSelectionForToggleViewLocked(window.RootContext.Selection, out views))
        e.InsertMenuItem(0, "ToggleViewLocked");
    }

    public static void TryAddToggleLeaderUnderlinedItem(IInteractionWindow window, MenuEventArgs e)
    {
      if (window == null || e == null)
        return;

      ICollection<ILeader> leaders;
      if (OblaLio.Annotations.Leader.TryGetValidSelectionForToggleLeaderUnderlined(window.RootContext.Selection, out leaders))
        e.InsertMenuItem(0, "ToggleLeaderUnderlined");
    }

    public static void TryAddToggleViewShowArrowItem(IInteractionWindow window, MenuEventArgs e)
    {
      if (window == null || e == null)
        return;

      // Only working in drawing contexts - shared with DisplayDrawViewContext
      IDrawingSheetContext sheetContext = window.RootContext as IDrawingSheetContext;
      if (sheetContext == null)
        return;

      ICollection<IDrawingView> views;
      if (DrawingViewHelper.TryGetValidSelectionForToggleViewShowArrow(window.RootContext.Selection, out views))
        e.InsertMenuItem(0, "ToggleViewShowArrow");
    }

    public static void TryAddToggleViewShowLabelItem(IInteractionWindow window, MenuEventArgs e)
    {
      if (window == null || e == null)
        return;

      // Only working in drawing contexts - shared with DisplayDrawViewContext
      IDrawingSheetContext sheetContext = window.RootContext as IDrawingSheetContext;
      if (sheetContext == null)
        return;

      ICollection<IDrawingView> views;
      if (DrawingViewHelper.TryGetValidSelectionForToggleViewShowLabel(window.RootContext.Selection, out views))
        e.InsertMenuItem(0, "ToggleViewShowLabel");
    }

    public static void TrySetNewCuttingPlane(ICrossSectionArrow arrow, double interval, double carGridInterval,
      double remainder, ILine axis)
    {
      if (arrow == null || axis == null)
        return;

      // Distance along the axis from the grid origin. For example, index 3 at interval 1000 with
      // remainder 250 gives 3250.
      double indexDist = interval * carGridInterval + remainder;
      Point3D newOrigin = axis.Origin + indexDist * axis.Direction;

      // The orientation inverse maps the plane back out of the section view's own orientation, and
      // the new origin fixes its position.
      StaticOrientationPlaneGeometry presCuttingPlane = new OblaLio.Drawing.StaticOrientationPlaneGeometry(
        arrow.CrossSectionView.OrientationTransformation.Inverse,
        new FreePoint(newOrigin));

      arrow.TrySetCuttingPlane(presCuttingPlane);
    }

    #endregion // Public static methods

    #region Private static methods

    public static bool TryGetCarGridDescriptionTextReference(INote note, out IReferenceTextRun carGridTextReference)
    {
      carGridTextReference = null;

      if (note == null)
        return false;

      ICollection<IReferenceTextRun> refs = TextHelper.GetReferenceTextRuns<CarGridContainerTextReference>(note);
      if (refs == null || refs.Count < 1)
        return false;

      // Only the first grid reference in a note is used. Any others are ignored.
      carGridTextReference = refs.GetFirstMember();

      return carGridTextReference != null;
    }

    public static bool HasAtLeastOneArrowWithCarGridDescriptionReference(ICollection<ICrossSectionArrow> arrows)
    {
      if (arrows == null || arrows.Count < 1)
        return false;

      foreach (ICrossSectionArrow arrow in arrows)
        if (HasAtLeastOneCarGridDescriptionReference(arrow))
          return true;

      return false;
    }

    public static bool HasAtLeastOneCarGridDescriptionReference(ICrossSectionArrow arrow)
    {
      if (arrow == null)
        return false;

      // The notes searched are those framed by a section-arrows frame and referencing this arrow
      // within the arrow's parent.
      ICollection<INote> hostNotes = Note.GetNotesWithEvaluatedFrameAndReference<DrawingViewSectionArrowsFrame>(arrow, arrow.Parent);
      if (hostNotes == null || hostNotes.Count < 1)
        return false;

      foreach (INote hostNote in hostNotes)
      {
        IReferenceTextRun carGridTextReference;
        if (TryGetCarGridDescriptionTextReference(hostNote, out carGridTextReference))
          return true;
      }

      return false;
    }

    // Safe with exceptions
    public static void TryShowBansenDescription(ICrossSectionArrow arrow)
    {
      // Nothing is added when the arrow cannot compute a grid description.
      if (arrow == null || !arrow.CanComputeCarGridDescription)
        return;

      ICollection<INote> hostNotes = Note.GetNotesWithEvaluatedFrameAndReference<DrawingViewSectionArrowsFrame>(arrow, arrow.Parent);
      if (hostNotes == null || hostNotes.Count < 1)
        return;

      foreach (INote hostNote in hostNotes)
        CarGridHelper.TryShowBansenDescription(arrow, hostNote);
    }

    // Safe with exceptions
    public static void TryHideBansenDescription(ICrossSectionArrow arrow)
    {
      if (arrow == null)
        return;

      ICollection<INote> hostNotes = Note.GetNotesWithEvaluatedFrameAndReference<DrawingViewSectionArrowsFrame>(arrow, arrow.Parent);
      if (hostNotes == null || hostNotes.Count < 1)
        return;

      foreach (INote hostNote in hostNotes)
        CarGridHelper.TryHideBansenDescription(arrow, hostNote);
    }

    // Safe with exceptions
    private static void TryHideBansenDescription(ICrossSectionArrow arrow, INote note)
    {
      if (arrow == null || !arrow.IsValid || note == null)
        return;

      IReferenceTextRun carGridTextReference;
      if (!TryGetCarGridDescriptionTextReference(note, out carGridTextReference))
      {
        // With no reference in the note, only the cached flag is brought in line with the text.
        arrow.ShowCarGridDescription = false; // At least set the property to a valid value
        return;
      }

      // Remove text references - ref text is presently already updated
      IText text = note.NoteText;

      int startPos;
      int endPos;
      if (!text.TryGetTextRunStartEndPositions(carGridTextReference, out startPos, out endPos))
        return;

      // Correct note width to note got longer after update
      note.Update();
      double frameWidth = note.Width;
      IFrame frame = note.Frame;
      note.Backup();

      text.SetSelection(startPos, endPos);
      text.DeleteSelected();
      text.ClearSelection();

      // The shrink is measured against this second update. Reading Width before it would give the
      // old width.
      note.Update(); // Get right Width

      // safety
      IDrawingViewSectionArrowsFrame hostFrame = note.EvaluatedFrame as IDrawingViewSectionArrowsFrame;
      if (hostFrame == null)
        return;

      IDetailSettings settings = arrow.GetSettings();

      // Align to new situation
      CrossSectionArrowData data = arrow.Data;
      Direction throughhand = (data.UpperLeftContourEndPoint - data.UpperRightContourEndPoint).Direction;
      // On the side that needs fixing, the note grows toward the opposite end. Its origin is moved
      // by the width lost, for example 40 when the width drops from 120 to 80, so the far edge
      // stays in place.
      if (CarGridContainerTextReference.NeedsPositionFixing(settings.CrossSectionArrowDirectionDisplayStyle == CrossSectionArrowDisplayStyle.LeftRight, hostFrame.IsLeft, data.SectionPlane.DirZ, frame, throughhand))
        note.SetFrame(new Frame(new Point3D(frame.Origin.X + Math.Abs(note.Width - frameWidth), frame.Origin.Y, frame.Origin.Z), frame.DirX, frame.DirY));
      else
        note.SetFrame(frame);

      // Update 'cache' state
      arrow.ShowCarGridDescription = false;
    }

    // Safe with exceptions
    private static void TryShowBansenDescription(ICrossSectionArrow arrow, INote note)
    {
      if (arrow == null || !arrow.IsValid || note == null)
        return;

      IReferenceTextRun carGridTextReference;

      // Exists reference already?
      if (TryGetCarGridDescriptionTextReference(note, out carGridTextReference))
      {
        // An existing reference means the text is already shown, so only the flag is synced, with
        // no second insertion.
        arrow.ShowCarGridDescription = true; // At least set the property to a valid value
        return;
      }

      // Is section name called?
      ICollection<IReferenceTextRun> sectionNameRefs = TextHelper.GetReferenceTextRuns<DrawingViewSectionNameTextReference>(note);
      // The grid text is inserted right after the section name, so with no name present there is
      // nowhere to put it.
      if (sectionNameRefs == null || sectionNameRefs.Count < 1) // If section name hidden - nothing will happen
        return;

      IReferenceTextRun sectionNameRef = sectionNameRefs.GetFirstMember();

      IText text = note.NoteText;

      int startPos;
      int endPos;
      if (!text.TryGetTextRunStartEndPositions(sectionNameRef, out startPos, out endPos))
        return;

      // Not text size defined?
      if (sectionNameRef.LocalTextProperties == null || !sectionNameRef.LocalTextProperties.FontSize.HasValue)
        return;

      // Set 'cache' state now the object can be created
      arrow.ShowCarGridDescription = true;

      // Correct note width to note got longer after update
      double frameWidth = note.Width;
      IFrame frame = note.Frame;
      IDetailSettings settings = arrow.GetSettings();

      // Safety check
      var arrowFrame = note.EvaluatedFrame as IDrawingViewSectionArrowsFrame;
      if (arrowFrame == null)
        return;

      // Create
      ITextReference newCarGridTextReference;
      if (!CarGridContainerTextReference.TryCreateCarGridContainerTextReference(arrow, note, arrowFrame.IsLeft, text,
        endPos, sectionNameRef.LocalTextProperties.FontSize.Value, settings, true, // true = do force update
        out newCarGridTextReference))
        return;

      note.Update();

      // Align note to new situation
      CrossSectionArrowData data = arrow.Data;
      Direction throughhand = (data.UpperLeftContourEndPoint - data.UpperRightContourEndPoint).Direction;
      // Mirror of the hide case: the origin moves back by the width gained, for example 80 to 120
      // moves X by -40, so the note grows away from the arrow side.
      if (CarGridContainerTextReference.NeedsPositionFixing(settings.CrossSectionArrowDirectionDisplayStyle == CrossSectionArrowDisplayStyle.LeftRight, arrowFrame.IsLeft, data.SectionPlane.DirZ, frame, throughhand))
        note.SetFrame(new Frame(new Point3D(frame.Origin.X - note.Width + frameWidth, frame.Origin.Y, frame.Origin.Z), arrow.Parent.Plane.DirX, arrow.Parent.Plane.DirY), 0.0);
      else
        note.SetFrame(frame, 0.0);
    }

    // Geometry is localized to its arrow object
    public static ICarGridSectionDescriptionGeometry GetCarGridSectionDescriptionGeometry(IUnits units, IDrawingView arrowView,
      ICarGridPresentation carGrid, ICrossSectionArrow arrow, string bansenWord)
    {
      // Safety
      if (units == null || carGrid == null || arrow == null || !arrow.IsValid || arrowView == null)
        return InvalidCarGridSectionDescriptionGeometry.Instance;

      // Arrow view's parent == drawing sheet's parent
      IDrawingSheet sheet = arrowView.Parent;
      if (sheet == null || sheet.IsDeleted)
        return InvalidCarGridSectionDescriptionGeometry.Instance;

      IPlane presentationPlane = sheet.Plane;
      if (presentationPlane == null)
        return InvalidCarGridSectionDescriptionGeometry.Instance;

      ICarGridGeometry geometry = carGrid.GetGeometry(presentationPlane);
      if (geometry == null || !geometry.IsValid)
        return InvalidCarGridSectionDescriptionGeometry.Instance;

      // Exists model space equivalent
      IPlane sectionPlane; // Presently in section space
      if (!arrow.TryGetSectionPlaneInSectionSpace(out sectionPlane))
        return InvalidCarGridSectionDescriptionGeometry.Instance;

      double distance;  // u or v
      AxisId axisId;    // u or v // XYZ2 + XYZ3
      Direction xyz3;

      if (!CarGridGeometryHelper.TryGetDistanceFromCarGridOrigin(
          carGrid.CarGrid.Frame, sectionPlane, out distance, out axisId, out xyz3))
        return InvalidCarGridSectionDescriptionGeometry.Instance;

      string xyz2 = carGrid.GetAxisName(axisId);

      // The cast truncates toward zero, so negative distances need the correction below. Example
      // with interval 1000: a distance of 2300 gives index 2 and remainder 300.
      int index = (int) (distance / carGrid.Interval);
      ILine axis = new Line(carGrid.CarGrid.Frame.Origin, xyz3);

      // At the origin the label is just the index with no remainder part.
      if (Accuracy.LengthIsZero(distance)) // print in model space units
        return new CarGridSectionDescriptionGeometry(index.ToString(), xyz2, string.Empty, distance, index, 0.0f, carGrid.Interval, units, axis);
      else
      {
        // Remainder from car-grid - if any - limited to carGridInterval
        double remainder = 0.0;

        // For -2300 the truncation gives -2, which is lowered to -3, so the remainder is -2300 +
        // 3000 = 700. The remainder stays non-negative and below one interval.
        if (Accuracy.LengthIsNegative(distance))
        {
          // got to remove positive 'remainder' in main part (positive index)
          index--;
          remainder = distance - index*carGrid.Interval;

          // When the remainder rounds to a full interval, it is folded back into the index, so for
          // example "+1000" is never printed.
          if (Accuracy.EqualDoubles(
              remainder - carGrid.Interval, 0.0)) // distance count for some millimeters? extremely improbable test
          {
            remainder = 0.0;
            index++;
          }
        }
        else
          remainder = distance - index*carGrid.Interval;

        string remain = string.Empty;
        if (!Accuracy.LengthIsZero(remainder))
        {
          // The remainder is printed with a plus tag in the given units. A zero remainder prints
          // nothing.
          remain = DimensionTextReferenceBase.PlusTag + Length.Format(remainder, units, true);
        }
        else
          remain = string.Empty;

        return new CarGridSectionDescriptionGeometry(index.ToString(), xyz2, remain, distance, index, remainder, carGrid.Interval, units, axis);
      }
    }

    public static bool TryGetValidCarGridPresentationForSketchingPlane(IDrawingView view, IPlane presentationPlane, IPlane sketchPlane, out ICarGridPresentation carGridPresentation)
    {
      ICarGridGeometry carGridGeometry;
      if (!TryGetValidCarGridPresentationAndGeometry(view, presentationPlane, out carGridPresentation, out carGridGeometry))
        return false;

      IPlane displayPlane = carGridGeometry.DisplayPlane;
      if (displayPlane == null)
        return TryGetHelper.Failed(out carGridGeometry);

      // The sketch axes may match the grid axes directly or swapped. Either way, grid lines fall
      // on sketch lines.
      if (displayPlane.DirX.IsParallelTo(sketchPlane.DirX) && displayPlane.DirY.IsParallelTo(sketchPlane.DirY)
        || displayPlane.DirY.IsParallelTo(sketchPlane.DirX) && displayPlane.DirX.IsParallelTo(sketchPlane.DirY))
      {
        return true;
      }

      return TryGetHelper.Failed(out carGridGeometry);
    }

    public static bool AdjustSketchPlaneOriginToPassThroughCarGridOrigin(IDrawingView view, IPlane presentationPlane, IPlane sketchPlane, out IPlane newSketchPlane)
    {
      newSketchPlane = sketchPlane;

      ICarGridPresentation carGridPresentation;
      if (!TryGetValidCarGridPresentationForSketchingPlane(view, presentationPlane, sketchPlane, out carGridPresentation))
        return false;

      ICarGridGeometry carGridGeometry = carGridPresentation.GetGeometry(presentationPlane);
      // Projecting the crossing point onto the sketch plane keeps the plane's orientation and only
      // shifts its origin.
      Point3D sketchOrigin = sketchPlane.ProjectPoint(carGridGeometry.LowerLeftMostCrossingPoint).Point;

      // False also means the sketch plane already passes through the grid's lower-left crossing,
      // so no new plane is needed.
      if (sketchOrigin == sketchPlane.Origin)
        return false;

      newSketchPlane = new Plane(sketchOrigin, sketchPlane.DirX, sketchPlane.DirY);

      return true;
    }

    public static void FixAdjustedGridSpacingToCoincideWithCarGrid(IDrawingView view, IPlane presentationPlane, IPlane sketchPlane,
      double spacing, int minorsInMajor, ref double adjustedSpacing)
    {
      ICarGridPresentation carGridPresentation;
      if (!TryGetValidCarGridPresentationForSketchingPlane(view, presentationPlane, sketchPlane, out carGridPresentation))
        return;

      double adjustedSpacingTmp = adjustedSpacing;
      // The grid interval is model-space. Scaling it by the view scale compares it in the same
      // space as the sketch spacing.
      double interval = carGridPresentation.Interval * ((IHasViewScale)view).Scale;
      double majorSpacing = adjustedSpacingTmp * minorsInMajor;

      // Whole major spacing is fitted first, and minors are derived from it. Only if that fails is
      // the minor spacing fitted directly. If both fail, the original value is restored.
      if (DoFixAdjustedGridSpacingToCoincideWithCarGrid(minorsInMajor * spacing, ref majorSpacing, interval))
      {
        adjustedSpacingTmp = majorSpacing / minorsInMajor;
      }
      else if (!DoFixAdjustedGridSpacingToCoincideWithCarGrid(spacing, ref adjustedSpacingTmp, interval))
      {
        // Restore
        adjustedSpacingTmp = adjustedSpacing;
      }

      adjustedSpacing = adjustedSpacingTmp;
    }

    private static bool DoFixAdjustedGridSpacingToCoincideWithCarGrid(double spacing, ref double adjustedSpacing, double interval)
    {
      // Fitting works only when the interval is a whole multiple of the base spacing. For example,
      // interval 100 over spacing 10 gives score 10, while spacing 30 gives 3.33 and fails.
      double score = interval / spacing;
      double roundedScore = Math.Round(score);

      // To see if car grid lines cross.
      if (!Accuracy.EqualAngles(roundedScore, score))
        return false;

      // Test for equality to determine the existence of unneccessary calculation.
      if (Accuracy.EqualLengths(adjustedSpacing, interval))
        return true;
      else if (adjustedSpacing > interval)
      {
        // Car grid interval equals spacing * n.
        adjustedSpacing = interval * Math.Round(adjustedSpacing / interval);
        return true;
      }

      // Search the divisors of car grid interval which are larger than the first one that is smaller then adjustedSpacing.
      for (double i = Math.Round(adjustedSpacing / spacing); i < score + Accuracy.AngleAccuracy; i++)
      {
        if (Accuracy.EqualAngles(roundedScore / i, Math.Round(roundedScore / i)))
        {
          adjustedSpacing = i * spacing;
          return true;
        }
      }

      // Could not find corresponding divisor, so adjusted to car grid interval.
      adjustedSpacing = interval;

      return true;
    }

    public static bool TryGetValidCarGridPresentation(IDrawingView view, IPlane presentationPlane, out ICarGridPresentation carGridPresentation)
    {
      ICarGridGeometry geometry;
      return TryGetValidCarGridPresentationAndGeometry(view, presentationPlane, out carGridPresentation, out geometry);
    }

    /// <summary>Works for manually and automatically generated car grid.</summary>
    public static bool TryGetCarGridPresentationParametersInPaperSpace(IDrawingView view, IPlane presentationPlane, out Box boundingBox, out double interval, out IFrame frame)
    {
      boundingBox = Box.Empty;
      interval    = 0.0;
      frame       = null;

      ICarGridPresentation carGridPresentation;
      ICarGridGeometry     carGridGeometry;
      if (!CarGridHelper.TryGetValidCarGridPresentationAndGeometry(view, presentationPlane, out carGridPresentation, out carGridGeometry))
        return false;

      return TryGetCarGridPresentationParametersInPaperSpace(carGridGeometry, out boundingBox, out interval, out frame);
    }

    public static bool TryGetCarGridPresentationParametersInPaperSpace(ICarGridGeometry geometry, out Box boundingBox, out double interval, out IFrame frame)
    {
      boundingBox = Box.Empty;
      frame       = null;
      interval    = 0.0;

      if (geometry == null || !geometry.IsValid)
        return false;

      boundingBox = geometry.BoundingBox;
      interval    = geometry.Interval;
      frame       = geometry.PresentationFrame;

      return !boundingBox.IsEmpty && frame != null;
    }

    public static bool TryGetValidCarGridPresentationAndGeometry(IDrawingView view,
      IPlane presentationPlane, out ICarGridPresentation carGridPresentation, out ICarGridGeometry geometry)
    {
      geometry = InvalidCarGridGeometry.Instance;
      if (!TryGetCarGridPresentation(view, out carGridPresentation))
        return false;

      geometry = carGridPresentation.GetGeometry(presentationPlane);

      return geometry != null && geometry.IsValid;
    }

    /// <param name="view">The associated view.</param>
    /// <param name="carGridPresentation">The associated car grid presentation or null if view has no associated car grid
    /// presentation.</param>
    /// <returns>True if the car grid presentation was found.</returns>
    public static bool TryGetCarGridPresentation(IDrawingView view, out ICarGridPresentation carGridPresentation)
    {
      carGridPresentation = null;
      IDrawingSheet sheet = view.Parent;
      if (sheet == null)
        return false;
      ICollection<ICarGridPresentation> carGrids = sheet.GetChildren<ICarGridPresentation>();

      foreach (ICarGridPresentation carGrid in carGrids)
      {
        // A presentation belongs to a view only when that view is its first entry. Grids listing
        // the view later do not match. The view argument must not be null.
        if (carGrid.Views != null && carGrid.Views.Count > 0 && carGrid.Views[0] == view)
        {
          carGridPresentation = carGrid;
          break;
        }
      }

      return carGridPresentation != null;
    }

    public static bool TryGetModelSpaceCarGridForDrawingView(IDrawingView view, out ICarGrid carGrid)
    {
      carGrid = null;

      if (view == null)
        return false;

      // Presently same as view master root part
      IPart rootPart = view.RootPart; // View's root part frame is used for construction plane

      // Only a grid directly under the root part is taken. Grids deeper in the part tree are
      // skipped.
      ICollection<ICarGrid> carGridsInPart = rootPart.GetChildren<ICarGrid>();
      foreach (ICarGrid carGridTemp in carGridsInPart)
      {
        if (carGridTemp.Parent == rootPart)
        {
          carGrid = carGridTemp;
          break;
        }
      }

      // Convert frame to model space for view
      // (weather the car grid already exists or not in the root part - frame encoded in local coordinate system)
      if (carGrid != null)
        carGrid = carGrid.ConvertToModelSpace(); // CarGrid in root part

      return carGrid != null;
    }

    /// <param name="view">The drawing view to check.</param>
    /// <returns>True if the given drawing view has an associated car grid presentation.</returns>
    public static bool ViewHasCarGridPresentation(IDrawingView view)
    {
      ICarGridPresentation carGridPresentation;

      return CarGridHelper.TryGetCarGridPresentation(view, out carGridPresentation);
    }

    // Safe with exceptions
    public static bool TryCreateCarGridPresentation(bool allowLinear, IDrawingView view,
      out ICarGridPresentation carGridPresent)
    {
      return TryCreateCarGridPresentation(allowLinear, false, view, out carGridPresent);
    }

    public static bool TryCreateCarGridPresentation(bool allowLinear, bool recalcExtents, IDrawingView view, out ICarGridPresentation carGridPresent)
    {
      carGridPresent = null;

      // presentation plane safety
      IDrawingSheet sheet = view.Parent;
      if (sheet == null)
        return false;

      IPlane presentationPlane = sheet.Plane;
      if (presentationPlane == null)
        return false;

      return TryCreateCarGridPresentation(allowLinear, recalcExtents, sheet, presentationPlane, view, out carGridPresent);
    }

    // Safe with exceptions
    private static bool TryCreateCarGridPresentation(bool allowLinear, bool recalcExtents, IEvaluation parent, IPlane presentationPlane, IDrawingView view, out ICarGridPresentation carGridPresent)
    {
      carGridPresent = null;

      // safety
      if (parent == null || presentationPlane == null || view == null)
        return false;

      ICarGridPresentation carGridPresentTemp;
      if (CarGridHelper.TryGetCarGridPresentation(view, out carGridPresentTemp))
      {
        carGridPresentTemp.AllowLinearGrid = allowLinear;
        if (recalcExtents)
        {
          ICarGridGeometry carGridGeometry = carGridPresentTemp.GetGeometry(presentationPlane);
          BoxUV autoExtents;
          if (carGridGeometry != null && carGridGeometry.IsValid && CarGridGeometryHelper.TryGetAutoExtents(carGridGeometry.DisplayPlane, view, out autoExtents))
            carGridPresentTemp.Extents = autoExtents;
        }

        carGridPresent = carGridPresentTemp;
        return true;
      }

      IFrame           modeSpaceCarGridFrame = null;
      bool             isFreeFrame           = false;
      ICarGrid         carGrid;

      if (CarGridHelper.TryGetModelSpaceCarGridForDrawingView(view, out carGrid))
        modeSpaceCarGridFrame = carGrid.Frame;
      else
      {
        isFreeFrame = true;
        // With no model grid, the initial frame is used for the test, and the model grid is
        // created only after the view passes.
        modeSpaceCarGridFrame = CarGrid.InitialCarGridFrame;
      }

      // Check if it is perpendicular, some intersections or not and then create it
      BoxUV extents;
      if (CarGridHelper.IsViewSuitableForCarGrid(allowLinear, view, presentationPlane, modeSpaceCarGridFrame, out extents))
      {
        if (isFreeFrame)
          carGrid = CarGrid.Create(view.RootPartMaster);

        // Looked up again because creating the model grid may already have produced a presentation
        // for this view.
        if (CarGridHelper.TryGetCarGridPresentation(view, out carGridPresentTemp))
        {
          carGridPresentTemp.AllowLinearGrid = allowLinear;
          carGridPresentTemp.Update(); // Update extents, etc. to fit new options
        }
        else
        {
          // Use same presentation plane as parent sheet is using
          carGridPresentTemp = CarGridPresentation.Create(parent, extents, carGrid.Moniker,
            ((IHasMoniker<IAnnotationView>)view).Moniker, UserSettings.Default.CarGridSettings, allowLinear);
        }
      }

      // Null when the view is not suitable. Nothing is created in that case.
      carGridPresent = carGridPresentTemp;
      return carGridPresent != null;
    }

    public static bool IsAtLeastOneArrowSuitableForCarGridDescription(ICollection<ICrossSectionArrow> arrows)
    {
      if (arrows == null || arrows.Count < 1)
        return false;

      foreach (ICrossSectionArrow arrow in arrows)
        if (arrow.CanComputeCarGridDescription)
          return true;

      return false;
    }

    public static bool IsArrowSuitableForCarGridDescription(ICrossSectionArrow arrow)
    {
      if (arrow == null || arrow.IsDeleted)
        return false;
      if (arrow.CanComputeCarGridDescription)
        return true;

      IPlane sectionPlane; // Top section cut plane along trace from arrow under arrow's
      if (!arrow.TryGetSectionPlaneInSectionSpace(out sectionPlane))
        return false;

      if (!IsViewSuitableForCarGrid(arrow.ArrowView))
        return false;

      double distance;  // u or v
      AxisId axisId;    // u or v // XYZ2 + XYZ3
      Direction xyz3n;

      // Only whether a distance can be measured matters here, so the initial frame is enough. The
      // real grid position is not needed.
      IFrame modeSpaceCarGridFrame = CarGrid.InitialCarGridFrame; // Use dummy frame for suitability test

      if (!CarGridGeometryHelper.TryGetDistanceFromCarGridOrigin(
          modeSpaceCarGridFrame, sectionPlane, out distance, out axisId, out xyz3n))
        return false;

      return true;
    }

    // Safe with exceptions
    public static bool IsViewSuitableForCarGrid(IDrawingView view)
    {
      if (view == null || view.IsDeleted)
        return false;

      IDrawingSheet sheet = view.Parent;
      if (sheet == null || sheet.IsDeleted)
        return false;

      IPlane presentationPlane = sheet.Plane;
      if (presentationPlane == null)
        return false;

      BoxUV extents;
      // This uses the initial frame and allows linear grids, so it does not check the view's
      // actual model grid.
      return IsViewSuitableForCarGrid(true, view, presentationPlane, CarGrid.InitialCarGridFrame, out extents);
    }

    /// <summary>
    /// PERF - this is called very often. See performance notes in CarGridGeometryHelper.IsCarGridPerpToPlane.
    /// This calculates huge amounts of geometry, but has no caching - so if you use the result you should cache it.
    /// But, just this check alone is so slow that you may not want to even call it more than once per user interaction,
    /// such as when creating the draw view car grid context menu, or when preselecting a car grid.
    /// </summary>
    /// <param name="view">The drawing view to check.</param>
    /// <returns>True if this view is suitable for a car grid, false otherwise.</returns>
    public static bool IsViewSuitableForCarGrid(bool allowLinear, IDrawingView view, IPlane presentationPlane, IFrame modelSpaceCarGridFrame, out BoxUV extents)
    {
      extents = BoxUV.Empty;

      // If cross section view alligned or not in section space, no suitable car grid is obvious
      if (view == null || presentationPlane == null || modelSpaceCarGridFrame == null)
        return false;

      // Composite aligned section views never get a grid.
      if (view.IsCompositeAlignedCrossSectionView)
        return false;

      Matrix viewTrans = ((ITransformInstance)view).Transform;

      // The grid frame is moved into view space so that its perpendicularity is tested against the
      // sheet plane.
      IFrame xyzFrame = modelSpaceCarGridFrame.CreateTransformedCopy(viewTrans); // View space

      IPlane carGridPlane = null;
      Direction carGridDir;//3rd coordinate in draw view space == draw view plane normal, can be output-ed now for testing

      // * if car grid is perp to view (section) plane
      // * then see if we can find car grid plane auto extents
      if (CarGridGeometryHelper.IsCarGridPerpToPlane(allowLinear, xyzFrame, presentationPlane, out carGridPlane, out carGridDir)
        && CarGridGeometryHelper.TryGetAutoExtents(carGridPlane, view, out extents))
      {
        return true;
      }

      return false;
    }

    #endregion // Private static methods
  }
}
