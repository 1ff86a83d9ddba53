/*
 * 2D snapping: SnapSketch returns a non-nullable point, with optional anchor, guide curve and
 * override settings; Snap returns a nullable point and takes a fallback converter from ray to
 * nullable point.
 */
using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio.UserInterface.Snap
{
    public interface ISnapManager2D
    {
        Point3D SnapSketch(Point3D cursorPoint, Point3D? sketchAnchorPoint = null, ICurve guideTrack = null, SnapSettings overrideSnapSettings = null);
        Point3D? Snap(ILine ray, Point3D? anchorPoint, IPlane guidePlane, IEnumerable<IEvaluation> targets, Converter<ILine, Point3D?> fallBack, SnapSettings overrideSnapSettings);
    }
}
