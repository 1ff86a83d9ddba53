/*
 * Offers square snaps while a rectangle's opposite corner is picked. The cursor is projected onto
 * the two 45-degree diagonals through the start vertex in the section plane. Each projection that
 * differs from the start vertex yields a RectangleRatioSnapInstance with no projection line.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Geometry;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface {
  internal class RectangleSquareSnapProvider : ISnapProvider {
    private readonly RectangleHandler handler;

    public RectangleSquareSnapProvider(RectangleHandler handler)
    {
      this.handler = handler;
    }

    public IEnumerable<SnapInstance> Snap (Point3D cursorPoint, SnapInfo snapInfo)
    {
      if (handler.Vertices.Count != 2)
        yield break;

      IPlane sectionPlane = handler.SectionPlane;
      if (sectionPlane == null)
        yield break;

      // Adding the plane axes gives the diagonal where the width and height offsets are equal; for
      // example, with the start at (0,0) and the cursor at (3,1) in plane coordinates, the
      // projection is (2,2).
      Direction dir = (sectionPlane.DirX + sectionPlane.DirY).Direction;
      Point3D projPoint = new Line(handler.StartVertex, dir).ProjectPoint(cursorPoint).Point;
      if (projPoint != handler.StartVertex)
      {
        ITrimmedCurve diagonal = TrimmedCurve.Create(new Line(handler.StartVertex, (projPoint - handler.StartVertex).Direction));
        yield return new RectangleRatioSnapInstance(projPoint, diagonal, null, Properties.Resources.SnapToSquare);
      }

      // This is the other diagonal, where the offsets are opposite, and the same cursor projects
      // to (1,-1).
      dir = (sectionPlane.DirX - sectionPlane.DirY).Direction;
      projPoint = new Line(handler.StartVertex, dir).ProjectPoint(cursorPoint).Point;
      if (projPoint != handler.StartVertex)
      {
        ITrimmedCurve diagonal = TrimmedCurve.Create(new Line(handler.StartVertex, (projPoint - handler.StartVertex).Direction));
        yield return new RectangleRatioSnapInstance(projPoint, diagonal, null, Properties.Resources.SnapToSquare);
      }
    }

    public bool NeedsCurve
    {
      get { return false; }
    }

    public SnapCategory Category
    {
      get { return SnapCategory.SnapCurve; }
    }

    public void Reset ()
    {
    }

    public IInteractionContext CurrentContext
    {
      get { return handler.CurrentContext; }
    }
  }
}
