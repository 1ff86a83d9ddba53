/*
 * Turns a scene a quarter turn clockwise or counter-clockwise about the line through the window
 * centre along the viewing direction, then runs the result through SetViewProjectionCommand. The
 * last mode asked for is remembered.
 */
using System;

using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Commands;
using System.Windows.Forms;

namespace OblaLio {
  public static class ViewRotate {
    private static ViewRotateMode lastMode = ViewRotateMode.Clockwise90;

    public static ViewRotateMode LastMode {
      get { return ViewRotate.lastMode; }
    }

    /// <summary>
    /// Modes other than the two quarter turns give the identity, yet they still become LastMode.
    /// </summary>
    public static Matrix GetViewMatrix(ViewRotateMode mode, Matrix currentViewMatrix, ILine axis) {
      Matrix matrix = Matrix.Identity;
      switch (mode) {
        case ViewRotateMode.Clockwise90:
          matrix = currentViewMatrix * Matrix.CreateRotationAboutAxis(axis, Math.PI / 2);
          break;

        case ViewRotateMode.CounterClockwise90:
          matrix = currentViewMatrix * Matrix.CreateRotationAboutAxis(axis, -Math.PI / 2);
          break;
      }
      ViewRotate.lastMode = mode;
      return matrix;
    }

    public static void Rotate(GraphicsScene window, ViewRotateMode rotateMode) {
      // The negated third row of the projection serves as the axis direction, and the unprojected
      // window centre gives the point the axis passes through.
      Direction direction = -new Vector(window.Projection[2, 0], window.Projection[2, 1], window.Projection[2, 2]).Direction;
      Point3D pt = new Point3D(window.Width / 2, window.Height / 2, 0);
      window.Unproject(ref pt);
      ILine axis = new Line(pt, direction);
      Matrix projection = GetViewMatrix(rotateMode, window.Projection, axis);
      SetViewProjectionCommand.Execute(window, projection, false);
    }
  }
}
