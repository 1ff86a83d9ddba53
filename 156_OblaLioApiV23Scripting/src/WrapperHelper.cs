namespace OblaLio.Api.V23.Scripting
{
    using OblaLio.Api.V23.Geometry;

    /// <summary>
    /// Provides helper methods for working with internal scripting objects.
    /// </summary>
    public static class WrapperHelper
    {
        #region Base Wrappers

        /// <summary>
        /// Retrieves the subject underlying the provided doc object wrapper.
        /// </summary>
        /// <param name="subject">A document wrapper to remove.</param>
        /// <returns>An object representing the subject (Typically a OblaLio.IEvaluation)</returns>
        public static OblaLio.IEvaluation RemoveWrapper(this IDocObject subject)
        {
            // Same dispatch as DocObjectHelper.RemoveWrapper, but typed as IEvaluation so scripts
            // can call it as an extension method.
            if (subject is V23.DocObject)
            {
                return V23.DocObject.Unwrap("objects", subject as V23.DocObject);
            }
            if (subject is V23.DocObjectGeneral)
            {
                return V23.DocObjectGeneral.Unwrap("objects", subject);
            }

            // Null input or an unrecognised wrapper type yields null instead of an exception.
            return null;
        }

        #endregion

        #region Geometry Wrappers

        /// <summary>
        /// Retrieves a geometric curve from a curve segment.
        /// </summary>
        /// <param name="curve">The curve segment to remove.</param>
        /// <returns>A associated geometric ITrimmedCurve.</returns>
        public static OblaLio.Geometry.ITrimmedCurve RemoveWrapper(this CurveSegment curve)
        {
            // Unlike the other overloads this reads RawSubject straight from Base; if the curve is
            // not a Base, or the subject is not an ITrimmedCurve, the result is null.
            return (curve as Base).RawSubject as OblaLio.Geometry.ITrimmedCurve;
        }

        /// <summary>
        /// Retrieves a geometric plane from a plane.
        /// </summary>
        /// <param name="plane">The plane to remove.</param>
        /// <returns>A associated geometric IPlane.</returns>
        public static OblaLio.Geometry.IPlane RemoveWrapper(this Plane plane)
        {
            // The string passed to each Unwrap call matches the parameter name, which suggests it
            // names the argument in any error Unwrap reports.
            return V23.Geometry.Plane.Unwrap("plane", plane) as OblaLio.Geometry.IPlane;
        }

        /// <summary>
        /// Retrieves a geometric line from a line.
        /// </summary>
        /// <param name="line">The line to remove.</param>
        /// <returns>A associated geometric Line.</returns>
        public static OblaLio.Geometry.ILine RemoveWrapper(this Line line)
        {
            // The "as" cast returns null rather than throwing when the unwrapped object is not an
            // ILine.
            return V23.Geometry.Line.Unwrap("line", line) as OblaLio.Geometry.ILine;
        }

        /// <summary>
        /// Retrieves a geometric box from a box.
        /// </summary>
        /// <param name="box">The box to remove.</param>
        /// <returns>A associated geometric Box.</returns>
        public static OblaLio.Geometry.Box RemoveWrapper(this OblaLio.Api.V23.Geometry.Box box)
        {
            // Box is fully qualified because OblaLio.Geometry also defines a Box; the result is
            // the internal type.
            return V23.Geometry.Box.Unwrap("box", box);
        }

        /// <summary>
        /// Retrieves a geometric frame from a frame.
        /// </summary>
        /// <param name="frame">The frame to remove.</param>
        /// <returns>A associated geometric IFrame.</returns>
        public static OblaLio.Geometry.IFrame RemoveWrapper(this OblaLio.Api.V23.Geometry.Frame frame)
        {
            // No cast is applied here, so Unwrap must already return an IFrame.
            return V23.Geometry.Frame.Unwrap("frame", frame);
        }

        /// <summary>
        /// Retrieves a geometric circle from a circle.
        /// </summary>
        /// <param name="circle">The circle to remove.</param>
        /// <returns>A associated geometric ICircle.</returns>
        public static OblaLio.Geometry.ICircle RemoveWrapper(this Circle circle)
        {
            return V23.Geometry.Circle.Unwrap("circle", circle);
        }

        /// <summary>
        /// Retrieves a geometric spline from a NurbsCurve.
        /// </summary>
        /// <param name="curve">The NurbsCurve to remove.</param>
        /// <returns>A associated geometric ISpline.</returns>
        public static OblaLio.Geometry.ISpline RemoveWrapper(this NurbsCurve curve)
        {
            // A NurbsCurve wrapper unwraps to an ISpline, not to a curve type of the same name.
            return V23.Geometry.NurbsCurve.Unwrap("curve", curve);
        }

       /// <summary>
       /// Retrieves a geometric point from a point.
       /// </summary>
       /// <param name="point">The point to remove.</param>
       /// <returns>A associated geometric Point3D.</returns>
        public static OblaLio.Geometry.Point3D RemoveWrapper(this OblaLio.Api.V23.Geometry.Point point)
        {
            // The result is the internal Point3D value type, not a datum point; use the DatumPoint
            // overload for those.
            return V23.Geometry.Point.Unwrap("point", point);
        }

        /// <summary>
        /// Retrieves a geometric direction from a direction.
        /// </summary>
        /// <param name="direction">The direction to remove.</param>
        /// <returns>A associated geometric Direction.</returns>
        public static OblaLio.Geometry.Direction RemoveWrapper(this OblaLio.Api.V23.Geometry.Direction direction)
        {
            return V23.Geometry.Direction.Unwrap("direction", direction);
        }

        /// <summary>
        /// Retrieves a datum from a datum plane.
        /// </summary>
        /// <param name="plane">The datum plane to remove.</param>
        /// <returns>A associated IDatum.</returns>
        public static OblaLio.IDatum RemoveWrapper(this DatumPlane plane)
        {
            // A DatumPlane unwraps to the general IDatum type rather than to a plane-specific
            // interface.
            return DatumPlane.Unwrap("plane", plane);
        }

        /// <summary>
        /// Retrieves a datum point from a datum point.
        /// </summary>
        /// <param name="point">The datum point to remove.</param>
        /// <returns>A associated IDatumPoint.</returns>
        public static OblaLio.IDatumPoint RemoveWrapper(this DatumPoint point)
        {
            return DatumPoint.Unwrap("point", point);
        }

        /// <summary>
        /// Retrieves a datum line from a datum line.
        /// </summary>
        /// <param name="line">The datum line to remove.</param>
        /// <returns>A associated IDatumLine.</returns>
        public static OblaLio.IDatumLine RemoveWrapper(this DatumLine line)
        {
            return DatumLine.Unwrap("line", line);
        }

        /// <summary>
        /// Retrieves a geometric matrix from a matrix.
        /// </summary>
        /// <param name="matrix">The matrix to remove.</param>
        /// <returns>A associated geometric Matrix.</returns>
        public static OblaLio.Geometry.Matrix RemoveWrapper(this OblaLio.Api.V23.Geometry.Matrix matrix)
        {
            return V23.Geometry.Matrix.Unwrap("matrix", matrix);
        }

        #endregion

        #region Model Wrappers

        /// <summary>
        /// Retrieves a coordinate system from a coordinate system.
        /// </summary>
        /// <param name="system">The coordinate system to remove.</param>
        /// <returns>A associated ICoordinateSystem.</returns>
        public static OblaLio.ICoordinateSystem RemoveWrapper(this CoordinateSystem system)
        {
            // These model overloads return document objects such as components and parts, while
            // the overloads above return geometry values.
            return V23.CoordinateSystem.Unwrap("system", system);
        }

        /// <summary>
        /// Retrieves a geometric component from a component.
        /// </summary>
        /// <param name="comp">The component to remove.</param>
        /// <returns>A associated geometric IComponent.</returns>
        public static OblaLio.IComponent RemoveWrapper(this Component comp)
        {
            return V23.Component.Unwrap("component", comp);
        }

        /// <summary>
        /// Retrieves a geometric part from a part.
        /// </summary>
        /// <param name="part">The part to remove.</param>
        /// <returns>A associated geometric IPart.</returns>
        public static OblaLio.IPart RemoveWrapper(this Part part)
        {
            return V23.Part.Unwrap("part", part);
        }

        #endregion
    }
}
