/*
 * Applies one of three note operations to the active window's selection, run as a command through
 * the current session. Attaching with a drawing view selected rebinds each eligible note to a
 * frame offset from the bottom of the first selected view. Attaching without a view makes the
 * first selected note the frame master of the other selected notes. Detaching moves view-relative
 * notes on planar parents to a frame on their parent plane, and then detaches notes that have a
 * frame master.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UserInterface;
using static OblaLio.Annotations.NoteExtensions;

namespace OblaLio.Commands
{
  public sealed class AttachNotesCommand : ICommand
  {
    /// <summary>
    /// attach picks the attach or detach branch in Apply, and a non-null commandName replaces the
    /// resource name returned by Name.
    /// </summary>
    private bool attach;
    private string commandName;

    /// <summary>
    /// Wraps the arguments in a new command and returns whatever Session.Current.ExecuteCommand
    /// reports.
    /// </summary>
    public static bool Execute(bool attach, string commandName)
    {
      var activeTool = InteractionWindow.ActiveWindow?.ActiveTool;
      return Session.Current.ExecuteCommand(new AttachNotesCommand(attach, commandName));
    }

    public AttachNotesCommand(bool attach, string commandName)
    {
      this.attach = attach;
      this.commandName = commandName;
    }

    public string Name
    {
      get
      {
        if (commandName == null)
          return attach ? Resources.AttachNotesCommandName : Resources.DetachNotesCommandName;
        else
          return commandName;
      }
    }

    public void Prepare()
    {
    }

    public void Apply()
    {
      // Single-pass loop: each break is an early exit, and the final break ends the only pass.
      for (; ;)
      {
        IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
        if (activeWindow == null)
          break;
        // Only the first selected drawing view is used, and whether one exists decides between
        // attaching to a view and attaching to a master note.
        IList<IDrawingView> views = ListHelper.Filter<IEvaluation, IDrawingView>(activeWindow.RootContext.Selection);
        IDrawingView firstView = (IDrawingView) null;
        if (views.Count > 0)
          firstView = views[0];
        IList<Annotations.INote> selectedNotes = ListHelper.Filter<IEvaluation, Annotations.INote>(activeWindow.RootContext.Selection);
        if (this.attach)
        {
          if (firstView != null)
          {
            if (selectedNotes.Count == 0)
              break;
            selectedNotes = ListHelper.Filter<Annotations.INote>(selectedNotes, (Predicate<Annotations.INote>) (note =>
            {
              // Rejects null notes, notes without a definition, occurrences, implicit annotations
              // and notes inside a dimension presentation; if the view's bounding box is empty,
              // every note is rejected and nothing is attached.
              if (note == null || note.Definition == null || (note is IOccurrence || firstView.GetBoundingBox(Matrix.Identity).IsEmpty) || (note is IImplicitAnnotation || note.GetParent<IDimensionPresentation>() != null))
                return false;
              return true;
            }));
            if (selectedNotes.Count == 0)
              break;
            foreach (Annotations.INote note in (IEnumerable<Annotations.INote>) selectedNotes)
            {
              // The note's current frame is read before its evaluated frame is replaced, and it is
              // set back afterwards through SetFrame.
              IFrame frame = note.Frame;
              IEvaluatedAnnotationFrameRelativeToView frameRelativeToView = EvaluatedAnnotationFrameRelativeToViewFactory.CreateFrameOffsetFromViewBottom(firstView);
              IEvaluatedAnnotationFrameRelativeToView targetObject = EvaluatedAnnotationFrameRelativeToViewFactory.ConvertToOffset((Annotations.IAnnotation) note, (IEvaluatedAnnotationFrameRelativeToView) frameRelativeToView);
              note.Definition.EvaluatedFrame = (Annotations.IEvaluatedAnnotationFrame) targetObject;
              note.SetFrame(frame);
              // The view is taken from the new view-relative frame so that view refreshes its
              // attached notes.
              targetObject.GetView((Annotations.IAnnotation) note).UpdateAttachedNotes();
            }
          }
          else
          {
            // A master needs at least one other note to attach, so fewer than two notes does
            // nothing.
            if (selectedNotes.Count < 2)
              break;
            // Selection order decides which note is the master, because the first note is
            // selectedNotes[0].
            Annotations.INote masterNote = selectedNotes[0];
            selectedNotes = ListHelper.Filter<Annotations.INote>(selectedNotes, (Predicate<Annotations.INote>) (note =>
            {
              // The master is filtered out so it is never attached to itself.
              if (note == masterNote || note is IImplicitAnnotation || note.GetParent<IDimensionPresentation>() != null)
                return false;
              return true;
            }));
            if (selectedNotes.Count == 0)
              break;
            foreach (Annotations.INote note2 in (IEnumerable<Annotations.INote>) selectedNotes)
              note2.TryAttachNoteToFrameMaster(masterNote);
          }
        }
        else
        {
          // Detach path: only non-implicit notes on a planar parent whose evaluated frame is
          // view-relative are converted.
          IList<Annotations.INote> viewRelativeNotes = ListHelper.Filter<Annotations.INote>(selectedNotes, (Predicate<Annotations.INote>) (note =>
          {
            if (!(note is IImplicitAnnotation) && note.Parent is IPlanarEvaluation)
              return note.Definition.EvaluatedFrame is IEvaluatedAnnotationFrameRelativeToView;
            return false;
          }));
          if (viewRelativeNotes.Count > 0)
          {
            foreach (Annotations.INote note in (IEnumerable<Annotations.INote>) viewRelativeNotes)
            {
              IDrawingView view = ((IEvaluatedAnnotationFrameRelativeToView) note.Definition.EvaluatedFrame).GetView((Annotations.IAnnotation) note);
              IPlanarEvaluation planarEvaluation = note.Parent as IPlanarEvaluation;
              // The plane frame is placed at the origin of the note's current frame.
              Frame frame = Annotations.AnnotationOnPlaneFrame.CreateFrameInPlane(planarEvaluation, ((IHasOrigin) note.Frame).Origin);
              note.Definition.EvaluatedFrame = (Annotations.IEvaluatedAnnotationFrame) new Annotations.AnnotationOnPlaneFrame(planarEvaluation, (IFrame) frame);
              view.UpdateAttachedNotes();
            }
          }
          // Filters the original selection again, so a note converted above can also be detached
          // from its frame master here.
          IList<Annotations.INote> notes = ListHelper.Filter<Annotations.INote>(selectedNotes, (Predicate<Annotations.INote>) (note =>
          {
            if (!(note is IImplicitAnnotation))
              return note.Definition.FrameMaster != null;
            return false;
          }));
          if (notes.Count == 0)
            break;
          foreach (Annotations.INote note in (IEnumerable<Annotations.INote>) notes)
            note.TryDetachNoteFromFrameMaster();
        }
        break;
      }
    }

    public void Complete()
    {
    }

    public void Finally(bool succeeded)
    {
    }

    public bool IsAborted => false;
  }
}
