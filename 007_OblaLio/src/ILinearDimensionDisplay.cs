/*
 * Declares the displayable form of a linear dimension, built on its ILinearDimensionGeometry, with
 * start and end points adjusted for extension-line jogs.
 */
namespace OblaLio
{
    using OblaLio.Geometry;
    using System.Collections.Generic;

    public interface ILinearDimensionDisplay : IDimensionDisplayData, IDimensionCurveDisplay, IExtensionDisplay, IHasEndPoints, ICurveAndExtensionDisplay
    {
        Point3D GetJogUpdatedStartPoint(Vector[] startExtensionLineJogArray);
        Point3D GetJogUpdatedEndPoint(Vector[] endExtensionLineJogArray);
        ILinearDimensionDisplay GetJogWiseDisplay(IDetailSettings settings, ICollection<Point3D> jogLocations);
        /// <summary>
        /// Results come back through out parameters, so newDistance and triggerPt are assigned on
        /// every return, whichever value the method returns.
        /// </summary>
        bool IsDimensionCurveCollidingWithJogs(Point3D drawThroughPoint, double extend, ICollection<Point3D> jogLocations, out double newDistance, out Point3D triggerPt);
        //
        // Properties
        //
        Direction StartExtensionDirection { get; }
        Direction EndExtensionDirection { get; }
        ILinearDimensionGeometry Geometry { get; }
    }
}
