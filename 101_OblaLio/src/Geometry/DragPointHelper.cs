/*
 * Resizes an elliptical trimmed curve when one of its axis points is dragged, and flattens it into
 * a line segment when a radius reaches zero. DragCardinalPoint measures the drag along one ellipse
 * axis and passes the new radii to CreateResizedEllipse. That method normalizes signs and axis
 * order. For a zero radius, it recurses once with the collapsed radius kept and hands the
 * resulting arc to TryCreateProjectedLine, which flattens it onto the surviving axis.
 */
using OblaLio.Collections;
using OblaLio.Modeler;
using System;

namespace OblaLio.Geometry
{
  public static class DragPointHelper
  {
    public static ITrimmedCurve DragCardinalPoint(ITrimmedCurve tcurve, Point3D dragPoint, Direction dir)
    {
      while (true)
      {
        IEllipse ellipse = tcurve.GetGeometry<IEllipse>();
        if (ellipse is null)
        {
          return tcurve;
        }

        // A curve that is not an ellipse, or a direction not parallel to DirX or DirY with either
        // sign, leaves the curve unchanged.
        bool alongDirX = dir == ellipse.DirX || -dir == ellipse.DirX;
        if ((alongDirX == false) &&
            (dir != ellipse.DirY) &&
            (-dir != ellipse.DirY))
        {
          return tcurve;
        }

        Double dragMajor, dragMinor;
        if (alongDirX)
        {
          // The new radius is the signed distance of the drag point from the center along dir, so
          // a drag past the center gives a negative radius, which CreateResizedEllipse turns into
          // a reversed axis; the other radius is kept.
          dragMajor = Vector.Dot(dragPoint - ellipse.Origin, dir);
          dragMinor = ellipse.MinorRadius;
        }
        else
        {
          dragMajor = ellipse.MajorRadius;
          dragMinor = Vector.Dot(dragPoint - ellipse.Origin, dir);
        }

        return CreateResizedEllipse(ellipse, tcurve.Interval, dragMajor, dragMinor, true);
      }
    }

    /// <summary>
    /// Resizes an ellipse
    /// </summary>
    /// <param name="interval">the interval in terms of the first ellipse.</param>
    /// <returns>an ellipse adhering to given values</returns>
    public static ITrimmedCurve CreateResizedEllipse(
      IEllipse ellipse, 
      Interval interval, 
      Double newMajor, 
      Double newMinor,
      Boolean convertDegenerateToLine)
    {
      while (true)
      {
        if (ellipse is null)
        {
          return null;
        }

        // A radius within the length tolerance counts as zero; both zero leaves nothing to build,
        // and one zero is only accepted when conversion to a line is requested.
        Boolean majorZero = Accuracy.LengthIsZero(newMajor);
        Boolean minorZero = Accuracy.LengthIsZero(newMinor);
        if (majorZero && minorZero)
        {
          throw new NotPossibleException();
        }
        if (majorZero || minorZero)
        {
          if (!convertDegenerateToLine)
          {
            throw new NotPossibleException();
          }

          // Make it a line projected perpendicular to the normal of the curve
          Direction projectDir;
          ITrimmedCurve curveToProject;
          // The recursive call keeps the original value for the collapsed radius and passes false,
          // so it cannot recurse again; the line then spans that arc's extent along the surviving
          // axis.
          if (minorZero)
          {
            projectDir = ellipse.DirX;
            curveToProject = CreateResizedEllipse(
              ellipse, interval, newMajor, ellipse.MinorRadius, false);
          }
          else
          {
            projectDir = ellipse.DirY;
            curveToProject = CreateResizedEllipse(
              ellipse, interval, ellipse.MajorRadius, newMinor, false);
          }

          if (!TryCreateProjectedLine(curveToProject, ellipse.Origin, projectDir, out var newLine))
          {
            throw new NotPossibleException();
          }

          return newLine;
        }

        Direction dir1 = ellipse.DirX;
        Direction dir2 = ellipse.DirY;

        // A negative radius is stored as its magnitude with its axis reversed, which describes the
        // same points.
        if (newMajor < 0)
        {
          newMajor = -newMajor;
          dir1 = -dir1;
        }
        if (newMinor < 0)
        {
          newMinor = -newMinor;
          dir2 = -dir2;
        }

        Interval newInterval;
        // The major radius must not be smaller, so the radii swap and the axes rotate: new DirX is
        // old DirY and new DirY is minus old DirX. A point at old parameter t then sits at t -
        // pi/2; for example, t = pi/2 on old DirY becomes 0 on new DirX.
        if (newMajor < newMinor)
        {
          Variables.Swap(ref newMajor, ref newMinor);

          var temp = dir1;
          dir1 = dir2;
          dir2 = -temp;

          // subtract pi/2 because of the swap above.
          const Double adjust = Math.PI/2;
          var parameterization = ((IHasCurve)ellipse).Parameterization;
          newInterval = parameterization.CreateInterval(
            interval[0] - adjust, interval[1] - adjust);
        }
        else
        {
          newInterval = interval;
        }

        var newCurve = new TrimmedCurve(new Ellipse(ellipse.Origin, dir1, dir2, newMajor, newMinor), newInterval);
        return newCurve;
      }
    }

    public static Boolean TryCreateProjectedLine(
      IBoundedSpatial bounded, Point3D origin, Direction dir, out ITrimmedCurve trimCurve)
    {
      while (true)
      {
        trimCurve = null;

        // bounded must implement IHasExtremePoints, otherwise the casts below throw
        // InvalidCastException.
        if (bounded is null || dir.IsZero) { return false; }

        Direction arbDir = dir.ArbitraryPerpendicular;
        Direction inDir = Direction.Cross(dir, arbDir);

        // The extreme points in -dir and +dir bound the object along dir; arbDir and inDir are
        // passed as the other two frame directions.
        if (((IHasExtremePoints)bounded).TryGetExtremePoint(-dir, arbDir, inDir, out var start) == false)
        {
          return false;
        }

        if (((IHasExtremePoints)bounded).TryGetExtremePoint(dir, arbDir, inDir, out var end) == false)
        {
          return false;
        }

        var ray = new Line(origin, dir);

        // Projecting both extremes onto the line through origin gives the parameter range, so the
        // segment covers the object's extent along dir.
        trimCurve = new TrimmedCurve(
          ray, Interval.CreatePositive(ray.ProjectPoint(start).Param, ray.ProjectPoint(end).Param));
        return true;
      }
    }
  }
}
