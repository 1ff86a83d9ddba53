/*
 * Base for datum displays that cache derived geometry and rebuild it only when the session's
 * update state changes. Update compares Session.Current.CurrentSessionUpdateState with the last
 * value it saw. On a difference it records the new value and calls the subclass's DoUpdate. Hit
 * testing and section-plane intersection are left to subclasses, which can use GetSectionPlane for
 * the shared section lookup.
 */
using DxWrapper;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SessionCore;
using OblaLio.Sketch;
using System.Runtime.CompilerServices;

namespace OblaLio.UserInterface
{
  public abstract class DatumDisplay
  {
    private SessionUpdateState lastSessionUpdateState = SessionUpdateState.Empty;

    protected abstract void DoUpdate(IHostWindow window);

    public abstract SelectionHit UpdateHit(GraphicsScene renderer, SelectionHit currentHit, SelectionHit masterHit, ICursorRay cursorRay, OblaLio.Geometry.Matrix transformFromMaster);

    public abstract SelectionHitList GetHitList(
      GraphicsScene renderer,
      IDatumBase datumOcc,
      ICursorRay cursorRay,
      OblaLio.Geometry.Matrix transformFromMaster);

    public abstract ITrimmedCurve SectionPlaneIntersection(GraphicsScene view, OblaLio.Geometry.Matrix transformFromMaster);

    public void Update(IHostWindow window) {
      SessionUpdateState currentSessionUpdateState = Session.Current.CurrentSessionUpdateState;
      if (currentSessionUpdateState != this.lastSessionUpdateState)
      {
        this.lastSessionUpdateState = currentSessionUpdateState;
        this.DoUpdate(window);
      }
    }

    protected static IPlane GetSectionPlane(GraphicsScene view, OblaLio.Geometry.Matrix transformFromMaster) {
      if (!view.HostWindow.ShowSection)
        return null;
      // Returns a copy of the window's section plane moved by the inverse of transformFromMaster,
      // so it can be tested against geometry that has not had that transform applied.
      return view.HostWindow.SectionPlane.CreateTransformedCopy(transformFromMaster.Inverse);
    }
  }
}
