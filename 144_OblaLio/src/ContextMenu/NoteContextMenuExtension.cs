/*
 * Builds a note's context menu by running four helpers in order (alignment, text-to-fit,
 * attachment, rejog), each reading the active window's selection and advancing a shared position
 * by reference. After them, sheet-metal text notes get a note-removal item, and notes on a datum
 * whose face lies in a part or drawing view get lightweight conversion items. Both go through
 * AddMenuItems, which also adds the heavyweight conversion submenu when that incubator option is
 * on. Each helper returns unchanged when no window is active.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.SheetMetal;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.ContextMenu
{
  [Extension(typeof(INote))]
  internal class NoteContextMenuExtension : BaseContextMenuExtension
  {
    public override void MenuOpening(MenuEventArgs e)
    {
      INote iNote = e.Target as INote;
      if (iNote == null)
      {
        return;
      }
      int newIndex = 0;
      AddAlignmentItems(e, ref newIndex);
      AddTextToFitItems(e, ref newIndex);
      AddAttachmentItems(e, ref newIndex);
      AddRejogItems(e, ref newIndex);

      // Sheet-metal text gets only the removal item and skips the face lookup below.
      if (iNote.Parent is ISheetMetalText)
      {
        AddMenuItems(e, newIndex, false, true);
        return;
      }


      IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
      IPart rootPart = activeWindow.GetRootPart();
      if (rootPart == null)
        return;

      // The face's grandparent is taken as the part holding the note; only a part-view or
      // drawing-view part with a datum-parented note gets the lightweight submenu.
      INominalFace noteFace = activeWindow.ActiveView.FindFace(rootPart, iNote);
      IPart facePart = noteFace == null ? null : noteFace.Parent.Parent;
      if (facePart != null && iNote.Parent is IDatum)
      {
        if (facePart.Type == PartType.PartView || facePart.Type == PartType.DrawingView)
        {
          AddMenuItems(e, newIndex, true, false);
        }
      }
    }

    /// <summary>
    /// Adds the rejog submenu only when the selection yields dimensions for rejogging, advancing the
    /// caller's index past its item and separator.
    /// </summary>
    private void AddRejogItems(MenuEventArgs e, ref int index)
    {
      IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;

      if (activeWindow == null)
        return;

      ICollection<IDimensionPresentation> dimensions;
      if (!DimensionJogHelper.TryGetDimensionPresentationsForRejogging(activeWindow.RootContext.Selection, out dimensions))
      {
        return;
      }

      int newIndex = index;


      var newMenu = e.MenuInfo.ContextMenu.AddMenuItem(newIndex++, "DimensionRejogSubmenu", null);
      e.MenuInfo.ContextMenu.AddMenuSeparator(newIndex++);
      index = newIndex;
      int jj = 0;

      newMenu.AddMenuItem(jj++, "RejogSpread", null);
      newMenu.AddMenuItem(jj++, "RejogCompact", null);
    }

    /// <summary>
    /// Takes index by value, so its items do not move the caller's position; each caller returns
    /// right after. jj restarts at zero per submenu. Example: index 4, heavyweight on and add2lw
    /// true puts the submenus at 4 and 5 and the separator at 6.
    /// </summary>
    private void AddMenuItems(MenuEventArgs e, int index, bool add2lw, bool add2note)
    {
      int newIndex = index;
      int jj = 0;
      ContextMenuStrip menu = e.MenuInfo.ContextMenu;

      if (IncubatorOptions.HeavyweightSheetMetal)
      {
        ToolStripMenuItem smCategory = menu.AddMenuItem(newIndex++, "ConvertNoteSubMenu", null);
        smCategory.AddMenuItem(jj++, "CutoutNote", null);
        smCategory.AddMenuItem(jj++, "EngraveNote", null);
      }

      if (add2lw)
      {
        ToolStripMenuItem lwCategory = menu.AddMenuItem(newIndex++, "ConvertNoteLightweightSubMenu", null);
        jj = 0;
        lwCategory.AddMenuItem(jj++, "CutoutNoteLightweight", null);
        lwCategory.AddMenuItem(jj++, "EngraveNoteLightweight", null);
      }

      if (add2note)
      {
        menu.AddMenuItem(newIndex++, "RemoveNoteLightweight", null);
      }

      menu.AddMenuSeparator(newIndex++);
    }

    /// <summary>
    /// Needs at least two selected notes that are not circular text and share the first note's
    /// model X direction, and the first note must itself be non-circular. Example: three notes, one
    /// with a different X direction, leaves two, enough for the submenu.
    /// </summary>
    private void AddAlignmentItems(MenuEventArgs e, ref int index)
    {
      IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
      if (activeWindow == null)
        return;

      IList<INote> notes = activeWindow.RootContext.Selection.Filter<INote>();
      if (notes.Count < 2)
        return;

      INote first = notes[0];
      if (first.CircularTextType != CircularTextType.None)
        return;

      notes = notes.Filter<INote>(delegate (INote note)
      {
        //filter out circular text
        if (note.CircularTextType != CircularTextType.None)
          return false;

        if (!first.TransformToModel.DirX.IsSameAs(note.TransformToModel.DirX))
          return false;

        return true;
      });

      if (notes.Count < 2)
        return;

      ContextMenuStrip menu = e.MenuInfo.ContextMenu;

      ToolStripMenuItem newMenu = menu.AddMenuItem(index++, "AlignSubmenu", null);
      menu.AddMenuSeparator(index++);

      int jj = 0;

      newMenu.AddMenuItem(jj++, "AlignLefts", null);
      newMenu.AddMenuItem(jj++, "AlignCenters", null);
      newMenu.AddMenuItem(jj++, "AlignRights", null);
      // Separators split the submenu into groups of three, three, three and four commands.
      newMenu.AddMenuSeparator(jj++);

      newMenu.AddMenuItem(jj++, "AlignTops", null);
      newMenu.AddMenuItem(jj++, "AlignMiddles", null);
      newMenu.AddMenuItem(jj++, "AlignBottoms", null);
      newMenu.AddMenuSeparator(jj++);

      newMenu.AddMenuItem(jj++, "MakeSameWidth", null);
      newMenu.AddMenuItem(jj++, "MakeSameHeight", null);
      newMenu.AddMenuItem(jj++, "MakeSameSize", null);
      newMenu.AddMenuSeparator(jj++);


      newMenu.AddMenuItem(jj++, "DistributeHorizontally", null);
      newMenu.AddMenuItem(jj++, "DistributeVertically", null);
      newMenu.AddMenuItem(jj++, "RemoveHorizontalSpacing", null);
      newMenu.AddMenuItem(jj++, "RemoveVerticalSpacing", null);
    }

    /// <summary>
    /// Adds the autofit submenu for any selection except a lone welding-symbol note, even when no
    /// note is selected. Hyperlink items follow only for exactly one note: insert when its
    /// hyperlink is empty or whitespace, otherwise edit, open and remove.
    /// </summary>
    private void AddTextToFitItems(MenuEventArgs e, ref int index)
    {
      IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
      if (activeWindow == null)
        return;

      IList<INote> notes = activeWindow.RootContext.Selection.Filter<INote>();

      if (notes.Count == 1 && notes[0] is IWeldingSymbolNote)
        return;

      ContextMenuStrip menu = e.MenuInfo.ContextMenu;

      ToolStripMenuItem newMenu = menu.AddMenuItem(index++, "AutofitSubmenu", null);
      menu.AddMenuSeparator(index++);

      int jj = 0;
      newMenu.AddMenuItem(jj++, "SetNoFitText", null);
      newMenu.AddMenuItem(jj++, "SetFitTextToWidth", null);
      newMenu.AddMenuItem(jj++, "SetFitTextToRectangle", null);
      newMenu.AddMenuItem(jj++, "SetFitTextToRectangleScaleWidthOnly", null);

      if (notes.Count == 1)
      {
        string urlString = notes[0].NoteText.Properties.Hyperlink;

        if (String.IsNullOrWhiteSpace(urlString))
        {
          menu.AddMenuItem(index++, "InsertHyperlink", null);
        }
        else
        {
          menu.AddMenuItem(index++, "EditHyperlink", null);
          menu.AddMenuItem(index++, "OpenHyperlink", null);
          menu.AddMenuItem(index++, "RemoveHyperlink", null);
        }

        menu.AddMenuSeparator(index++);
      }
    }

    /// <summary>
    /// Without a selected annotation view, attach needs the first note plus at least one other that
    /// can attach to its frame master; with a view, one note that can attach to it is enough.
    /// </summary>
    private void AddAttachmentItems(MenuEventArgs e, ref int index)
    {
      IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
      if (activeWindow == null)
        return;

      IList<INote> notes = activeWindow.RootContext.Selection.Filter<INote>();
      if (notes.Count == 0)
        return;

      IList<IAnnotationView> views = activeWindow.RootContext.Selection.Filter<IAnnotationView>();
      IAnnotationView firstView = null;
      if (views.Count > 0)
        firstView = views[0];

      INote first = notes[0];

      IList<INote> notesToAttach = notes.Filter<INote>(delegate (INote note)
      {
        if (firstView != null)
        {
          if (!note.CanBeAttachedToDrawingView(firstView))
            return false;
        }
        else
        {
          if (note == first)
            return true;

          if (!note.CanBeAttachedToFrameMaster(first))
            return false;
        }
        return true;
      });
      // Detach candidates exclude implicit annotations and sheet-metal text, and need a frame
      // master or an evaluated frame whose runtime type implements an interface found by name
      // through reflection.
      IList<INote> notesToDetach = notes.Filter<INote>(delegate (INote note)
      {
        if (note is IImplicitAnnotation)
          return false;

        if (((IEvaluation)note).Parent is ISheetMetalText)
          return false;

        INoteDef noteDef = note.GetMaster().Definition;

        return (noteDef != null &&
          (noteDef.FrameMaster != null || noteDef.EvaluatedFrame.GetType().GetInterface("IEvaluatedAnnotationFrameRelativeToView") != null));
      });

      ContextMenuStrip menu = e.MenuInfo.ContextMenu;

      if (notesToAttach.Count > 1 || (notesToAttach.Count > 0 && firstView != null))
      {
        menu.AddMenuItem(index++, "AttachNotes", null);
      }
      if (notesToDetach.Count > 0)
      {
        menu.AddMenuItem(index++, "DetachNotes", null);
      }

      // Repeats the two conditions above, so the separator appears whenever either item was added.
      if (notesToAttach.Count > 1 || notesToAttach.Count > 0 && firstView != null || notesToDetach.Count > 0)
      {
        menu.AddMenuSeparator(index++);
      }
    }
  }
}
