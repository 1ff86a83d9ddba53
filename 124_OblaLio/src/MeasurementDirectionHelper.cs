using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Helper class for working with MeasurementDirectoin enum.
    /// </summary>
    public static class MeasurementDirectionHelper
    {
        /// <summary>
        /// Determines if <see cref="MeasurementDirection"/> value <paramref name="dir"/> is horizontal.
        /// </summary>
        /// <param name="dir">The value.</param>
        public static bool IsHorizontal(MeasurementDirection dir)
        {
            return (dir == MeasurementDirection.PositiveX || dir == MeasurementDirection.NegativeX);
        }

        /// <summary>
        /// Returns the reverse of the given <see cref="MeasurementDirection"/> value
        /// </summary>
        /// <param name="dir">Direction</param>
        public static MeasurementDirection Reverse(MeasurementDirection dir)
        {
            switch (dir)
            {
                case MeasurementDirection.NegativeX:
                    return MeasurementDirection.PositiveX;
                case MeasurementDirection.PositiveX:
                    return MeasurementDirection.NegativeX;
                case MeasurementDirection.NegativeY:
                    return MeasurementDirection.PositiveY;
                case MeasurementDirection.PositiveY:
                    return MeasurementDirection.NegativeY;
                default:
                    // Any value outside the four axis directions maps to NegativeX rather than
                    // failing.
                    return MeasurementDirection.NegativeX;
            }
        }

        /// <summary>
        ///  TryGet the point furthest in the direction <paramref name="dir"/> and projected to <paramref name="plane"/>
        /// </summary>
        /// <param name="dir">Measurement direction.</param>
        /// <param name="plane">Plane to project the extreme to.</param>
        /// <param name="bounded">The extreme will be found on this object.</param>
        /// <param name="doProject">if <c>true</c>, the result will be projected onto the plane.</param>
        /// <param name="extremePoint">Extreme point.</param>
        /// <returns>TRUE if successful</returns>
        public static bool TryGetProjectedExtreme(ExtensibleEnum<MeasurementDirection> dir,
                                               IPlane plane, 
                                               IBoundedSpatial bounded,
                                               bool doProject,
                                               out Point3D extremePoint)
        {
            if (bounded == null)
            {
                // A null target fails without touching the plane; a null plane fails in
                // TryGetMeasurementDirections.
                return TryGetHelper.Failed(out extremePoint);
            }
            
            Direction measureDirX, measureDirY, measureDirZ;
            if (!TryGetMeasurementDirections(dir, plane, out measureDirX, out measureDirY, out measureDirZ))
            {
                return TryGetHelper.Failed(out extremePoint);
            }

            if (BoundedSpatialHelper.TryGetExtremePoint(bounded, measureDirX, measureDirY, measureDirZ, out extremePoint))
            {
                if (doProject)
                {
                    // Projection happens only after a successful search, and uses the plane's own
                    // projection.
                    extremePoint = plane.ProjectPoint(extremePoint).Point;
                }
                return true;
            }

            return TryGetHelper.Failed(out extremePoint);
        }

        /// <summary>
        /// Gives the vector perpendicular to <paramref name="dir"/> on plane <paramref name="plane"/>.
        /// </summary>
        /// <param name="dir">The orientation direction</param>
        /// <param name="plane">The planar geometry</param>
        /// <param name="dirX">DirX of output cross-section aligned frame</param>
        /// <param name="dirY">DirY of output cross-section aligned frame</param>
        /// <param name="dirZ">DirZ of output cross-section aligned frame</param>
        /// <returns>TRUE if successful</returns>
        public static bool TryGetMeasurementDirections(ExtensibleEnum<MeasurementDirection> dir, 
                                                       IPlane plane,
                                                       out Direction dirX,
                                                       out Direction dirY,
                                                       out Direction dirZ)
        {
            // An unknown extensible value has no axis mapping, so it fails before reaching the
            // switch.
            if (dir.HasUnknownValue)
            {
                return TryGetHelper.Failed(out dirX, out dirY, out dirZ);
            }

            return TryGetMeasurementDirections(dir.Value, plane, out dirX, out dirY, out dirZ);
        }

        /// <summary>
        /// Gets the projected direction of a <see cref="MeasurementDirection"/> with respect to a <see cref="IPlane"/>.
        /// </summary>
        /// <param name="dir">The measurement direction.</param>
        /// <param name="plane">The plane.</param>
        /// <param name="dirX">RESULT: DirX of the output cross-section-aligned frame</param>
        /// <param name="dirY">RESULT: DirY of the output cross-section-aligned frame</param>
        /// <param name="dirZ">RESULT: DirZ of the output cross-section-aligned frame</param>
        /// <returns>TRUE if successful</returns>
        public static bool TryGetMeasurementDirections(MeasurementDirection dir,
                                                       IPlane plane,
                                                       out Direction dirX,
                                                       out Direction dirY,
                                                       out Direction dirZ)
        {
            if (plane == null)
            {
                return TryGetHelper.Failed(out dirX, out dirY, out dirZ);
            }

            switch (dir)
            {
                // Each case keeps a right-handed frame: negating X also negates Z, and a Y
                // direction rotates X into Y with Y taking -X or X to match.
                case MeasurementDirection.NegativeX:
                    dirX = -plane.DirX;
                    dirY = plane.DirY;
                    dirZ = -plane.DirZ;
                    break;
                case MeasurementDirection.PositiveX:
                    dirX = plane.DirX;
                    dirY = plane.DirY;
                    dirZ = plane.DirZ;
                    break;
                case MeasurementDirection.NegativeY:
                    dirX = -plane.DirY;
                    dirY = plane.DirX;
                    dirZ = plane.DirZ;
                    break;
                case MeasurementDirection.PositiveY:
                    dirX = plane.DirY;
                    dirY = -plane.DirX;
                    dirZ = plane.DirZ;
                    break;
                default:
                    // Unrecognised directions fail with all three outputs cleared by the helper.
                    return TryGetHelper.Failed(out dirX, out dirY, out dirZ);
            }
            return true;
        }


        /// <summary>
        /// Gets the projected direction of a <see cref="MeasurementDirection"/> with respect to a <see cref="IPlane"/>.
        /// </summary>
        /// <param name="dir">The measurement direction.</param>
        /// <param name="plane">The plane.</param>
        /// <param name="dirX">RESULT: Direction in the plane corresponding to MeasurementDirection</param>
        public static bool TryGetMeasurementDirection(MeasurementDirection dir,
                                                      IPlane plane,
                                                      out Direction dirX)
        {
            Direction dirY, dirZ;
            // Only the first axis of the frame is returned; the other two are discarded.
            return TryGetMeasurementDirections(dir, plane, out dirX, out dirY, out dirZ);
        }
    }
}
