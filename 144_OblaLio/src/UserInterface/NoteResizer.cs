/*
 * Turns a drag on one of a note's or barcode label's box handles into a ResizeNoteCommand over the
 * annotations in a selection. Create maps the selection handle type to a text control handle and
 * gives no resizer for other parents or handle types. Dragging by ray intersects both the fixed
 * start ray and the current ray with a plane through the first annotation's frame origin, normal
 * to its model Z axis. It then passes their difference, plus a sketch snap offset in one case, to
 * the vector overload. Because the start ray never changes, each call yields the full offset since
 * the drag began, not an increment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.AddInLibrary;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.UserInterface.Snap;
namespace OblaLio.UserInterface
{
  public partial class NoteResizer : IVectorDragger, IDragger
  {
    /// <summary>
    /// Only the IAnnotation members of the evaluations, in their order; the first one defines the
    /// drag plane.
    /// </summary>
    readonly List<IAnnotation> handled;
    readonly TextControlHandle textControlHandle;
    /// <summary>
    /// Fixed when the resizer is built and used as the reference for every drag.
    /// </summary>
    ILine startRay;
    /// <summary>
    /// Resizes the annotations among the evaluations by the given box handle, measured from the
    /// start ray.
    /// </summary>
    public NoteResizer(IEnumerable<IEvaluation> evaluations, TextControlHandle textControlHandle, ILine startRay)
    {
      handled = evaluations.OfType<IAnnotation>().ToList();
      this.textControlHandle = textControlHandle;
      this.startRay = startRay;
    }
    public static NoteResizer Create(IAnnotationSelectionHandle handle,
      ICollection<IEvaluation> evaluations, ILine cursorRay)
    {
      // Returns null unless the handle belongs to a note or barcode label.
      if (!(handle.Parent is INote || handle.Parent is IBarcodeLabel))
        return null;
      TextControlHandle textControlHandle;
      if (handle.Type == AnnotationSelectionHandleType.Left)
        textControlHandle = TextControlHandle.Left;
      else if (handle.Type == AnnotationSelectionHandleType.Right)
        textControlHandle = TextControlHandle.Right;
      else if (handle.Type == AnnotationSelectionHandleType.TopLeft)
        textControlHandle = TextControlHandle.TopLeft;
      else if (handle.Type == AnnotationSelectionHandleType.TopRight)
        textControlHandle = TextControlHandle.TopRight;
      else if (handle.Type == AnnotationSelectionHandleType.Top)
        textControlHandle = TextControlHandle.Top;
      else if (handle.Type == AnnotationSelectionHandleType.Bottom)
        textControlHandle = TextControlHandle.Bottom;
      else if (handle.Type == AnnotationSelectionHandleType.BottomLeft)
        textControlHandle = TextControlHandle.BottomLeft;
      else if (handle.Type == AnnotationSelectionHandleType.BottomRight)
        textControlHandle = TextControlHandle.BottomRight;
      else
        return null;
      return new NoteResizer(
        evaluations,
        textControlHandle,
        cursorRay);
    }
    public ICollection<IEvaluation> HandledEntities
    {
      // Returns a new array, so callers cannot change the handled list.
      get { return handled.ToArray(); }
    }
    public TextControlHandle TextControlHandle
    {
      get { return textControlHandle; }
    }
    /// <summary>
    /// Returns null when nothing is handled or either ray misses the plane; e.g. start hit (0,0,0)
    /// and current hit (5,2,0) give translation (5,2,0).
    /// </summary>
    public ICommand Drag(ILine ray)
    {
      if (handled.Count == 0)
        return null;
      IAnnotation annotation = handled.GetFirstMember();
      Plane plane = new Plane(annotation.Frame.Origin, annotation.TransformToModel.DirZ);
      Point3D oldPoint;
      Point3D newPoint;
      if (!plane.TryGetPointInPlane(startRay, out oldPoint) ||
        !plane.TryGetPointInPlane(ray, out newPoint))
        return null;
      // Snap the dragged end point to the sketch
      Vector snapOffset;
      // Snapping applies only to the Anchor handle with the option on; the offset is the snapped
      // point minus the raw point, e.g. (5,2,0) snapping to (5,3,0) adds (0,1,0).
      if (IncubatorOptions.ValdanoMark &&
        textControlHandle == TextControlHandle.Anchor &&
        TryGetSnapOffset(newPoint, out snapOffset))
        return Drag(newPoint - oldPoint + snapOffset);
      return Drag(newPoint - oldPoint);
    }

    private bool TryGetSnapOffset(Point3D endPoint, out Vector snapOffset)
    {
      // Fails through TryGetHelper when the active window has no interaction context for the
      // handled annotations; the drag then continues unsnapped.
      var context = InteractionWindow.ActiveWindow.RootContext.GetContext<IInteractionContext, IAnnotation>(handled);
      if (context == null)
        return TryGetHelper.Failed(out snapOffset);
      snapOffset = context.SnapManager.SnapSketch(endPoint) - endPoint;
      return true;
    }
    public ICommand Drag(Vector translation)
    {
      // Builds a new command for every call, carrying the whole translation.
      return new ResizeNoteCommand(translation, textControlHandle, handled);
    }
    public bool NoMultiDrag
    {
      get { return false; }
    }
    public bool UsesSnapManager
    {
      get { return false; }
    }
  }
}
