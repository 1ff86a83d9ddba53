/*
 * Two drag helpers for annotations. AnnotationsDragger holds one vector dragger at a time and
 * turns each new translation into a command applied on the host window's session.
 * MfgCurvesnapShotTableAnnotationDragger is the dragger that MfgCurveTableHandler installs into
 * it; it produces snapshot-table drag commands bound to that handler.
 */
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
  internal class AnnotationsDragger
  {
    private IInteractionWindow window;
    private IVectorDragger dragger;
    private Vector translation = Vector.Zero;

    private AnnotationsDragger()
    {
    }

      public AnnotationsDragger(IInteractionWindow window)
      {
          this.window = window;
          dragger = null;
          translation = Vector.Zero;
      }

      public AnnotationsDragger(IInteractionWindow window, IVectorDragger dragger)
    {
      this.window = window;
      this.dragger = dragger;
      translation = Vector.Zero;
    }

    public IVectorDragger Dragger
    {
      set
      {
        // Replacing the dragger disposes the previous one and resets the stored translation, so
        // the first non-zero Drag with the new dragger is applied.
        dragger.DisposeIfPossible();
        dragger = value;
        translation = Vector.Zero;
      }
    }

    public void Drag(Vector translation)
    {
      // Skips work when no dragger is set or the offset is unchanged; for example, two mouse moves
      // yielding the same offset produce only one command.
      if (dragger == null || this.translation == translation)
        return;
      this.translation = translation;
      ((IHostWindow)window).Session.ApplyCommand(dragger.Drag(translation));
    }

    public bool IsSet => dragger != null;

    public T AsType<T>() where T : class => dragger as T;
  }
  internal class MfgCurvesnapShotTableAnnotationDragger : AnnotationDragger
  {
    private readonly MfgCurveTableHandler handler;

    public MfgCurvesnapShotTableAnnotationDragger(MfgCurveTableHandler handler, IInteractionWindow window,
      ICollection<IEvaluation> selected, IPlane annotationPlane = null, ILine startRay = null) : base(
      window, selected,
      annotationPlane,
      startRay)
    {
      this.handler = handler;
    }
    protected override DragAnnotationCommand CreateCommand(Vector translation, double? selectionEps,
      ICollection<IAnnotation> annotations)
    {

      // The handler is passed through so the drag command can work with the handler that started
      // the drag.
      return  new MfgCurvesnapShotTableDragAnnotationCommand(handler, translation, selectionEps, annotations);
    }
  }
}
