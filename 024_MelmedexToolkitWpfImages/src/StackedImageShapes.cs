using System;
using System.Windows;
using System.Windows.Media;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Images;

/// <summary>
/// Geometries for the images.
/// </summary>
public static class StackedImageShapes
{
    /// <summary>
    /// Gets a function which when given a <see cref="Size"/>, returns a <see cref="Geometry"/>
    /// described by a rectangle of the given <see cref="Size"/> with corner cutouts.
    /// </summary>
    /// <param name="cutouts">The locations in which to cut out the corners of the <see cref="Geometry"/>.</param>
    /// <returns>The <see cref="Geometry"/></returns>
    public static Func<Size, Geometry> GetCutoutGeometry(StackedImageCutoutLocations cutouts)
    {
        // The geometry is rebuilt on every call, so each size gets its own shape and nothing is
        // shared between callers.
        return size =>
        {
            var geometry = (Geometry)new RectangleGeometry(new Rect(size));

            // Each flag is tested separately, so any combination of corners can be cut, and with
            // no flags set the plain rectangle is returned.
            if (cutouts.HasFlag(StackedImageCutoutLocations.BottomRight))
            {
                // Each cutout wraps the previous result in another Exclude, so the notches
                // accumulate rather than replace each other.
                geometry = RemoveCorner(geometry, size, StackedImageConstants.BottomRightCornerPositon);
            }

            if (cutouts.HasFlag(StackedImageCutoutLocations.BottomLeft))
            {
                geometry = RemoveCorner(geometry, size, StackedImageConstants.BottomLeftCornerPositon);
            }

            if (cutouts.HasFlag(StackedImageCutoutLocations.TopRight))
            {
                geometry = RemoveCorner(geometry, size, StackedImageConstants.TopRightCornerPositon);
            }

            if (cutouts.HasFlag(StackedImageCutoutLocations.TopLeft))
            {
                geometry = RemoveCorner(geometry, size, StackedImageConstants.TopLeftCornerPositon);
            }

            return geometry;
        };
    }

    /// <summary>
    /// Gets a function which when given a <see cref="Size"/>, returns a <see cref="Geometry"/>
    /// described by a rectangle of the given <see cref="Size"/> with corner cutout.
    /// </summary>
    /// <param name="location">The location in which to cut out the corner of the <see cref="Geometry"/>.</param>
    public static Func<Size, Geometry> GetCutoutGeometry(Point location) =>
        size =>
        {
            Geometry geometry = new RectangleGeometry(new Rect(size));
            return RemoveCorner(geometry, size, location);
        };

    private static Geometry RemoveCorner(Geometry geometry, Size size, Point location)
    {
        // Location, icon size and diameter are fractions of the target size, scaled to pixels only
        // when the ellipse is built.
        var cutoutDiameter = StackedImageConstants.CornerIconSize.Width * StackedImageConstants.CutoutDiameterPercentage;
        Point iconCenter = new Rect(location, StackedImageConstants.CornerIconSize).GetCenter();
        // The circle is centred on the corner icon, so its top-left sits half a diameter up and
        // left of that centre.
        var ellipseLocation = new Point(iconCenter.X - (cutoutDiameter / 2), iconCenter.Y - (cutoutDiameter / 2));
        var size2 = new Size(cutoutDiameter, cutoutDiameter);

        // Width and height scale independently, so on a non-square size the notch becomes an
        // ellipse.
        var ellipseGeometry = new EllipseGeometry(new Rect(
            new Point(ellipseLocation.X * size.Width, ellipseLocation.Y * size.Height),
            new Size(size2.Width * size.Width, size2.Height * size.Height)));
        var combined = new CombinedGeometry(GeometryCombineMode.Exclude, geometry, ellipseGeometry);
        return combined;
    }
}
