/*
 * Extension methods that strip scripting-API wrappers from document objects, geometry, datums,
 * coordinate systems, components and parts, returning the underlying core objects. Most overloads
 * delegate to the wrapper type's static Unwrap with a label string. The curve segment overload
 * instead casts its RawSubject, and the document-object overload picks an Unwrap by runtime type.
 */
using SC = OblaLio.Api;

namespace OblaLio.Api.V16.Scripting
{
    public static class WrapperHelper
    {
        /// <summary>
        /// Same dispatch as DocObjectHelper.RemoveWrapper but typed to return an evaluation;
        /// DocObject is checked first, and null or any other implementation returns null.
        /// </summary>
        public static OblaLio.IEvaluation RemoveWrapper(this OblaLio.Api.V16.IDocObject subject)
        {
            if (subject is OblaLio.Api.V16.DocObject)
            {
                return OblaLio.Api.V16.DocObject.Unwrap("objects", subject as OblaLio.Api.V16.DocObject);
            }
            if (subject is OblaLio.Api.V16.DocObjectGeneral)
            {
                return OblaLio.Api.V16.DocObjectGeneral.Unwrap("objects", subject);
            }

            return null;
        }

        /// <summary>
        /// Uses an as-cast, so a segment whose raw subject is not a trimmed curve yields null
        /// instead of throwing.
        /// </summary>
        public static OblaLio.Geometry.ITrimmedCurve RemoveWrapper(this OblaLio.Api.V16.Geometry.CurveSegment curve)
        {
            return curve.RawSubject as OblaLio.Geometry.ITrimmedCurve;
        }

        /// <summary>
        /// Overload resolution uses the argument's static type, so a value typed only as IDocObject
        /// takes the dispatching overload rather than a specific one.
        /// </summary>
        public static OblaLio.Geometry.IPlane RemoveWrapper(this OblaLio.Api.V16.Geometry.Plane plane)
        {
            return OblaLio.Api.V16.Geometry.Plane.Unwrap("plane", plane);
        }

        public static OblaLio.Geometry.ILine RemoveWrapper(this OblaLio.Api.V16.Geometry.Line line)
        {
            return OblaLio.Api.V16.Geometry.Line.Unwrap("line", line);
        }
        public static OblaLio.Geometry.Box RemoveWrapper(this OblaLio.Api.V16.Geometry.Box box)
            {
            return OblaLio.Api.V16.Geometry.Box.Unwrap("box", box);
            }
        public static OblaLio.Geometry.IFrame RemoveWrapper(this OblaLio.Api.V16.Geometry.Frame frame)
            {
            return OblaLio.Api.V16.Geometry.Frame.Unwrap("frame", frame);
            }
        public static OblaLio.Geometry.ICircle RemoveWrapper(this OblaLio.Api.V16.Geometry.Circle circle)
            {
                return OblaLio.Api.V16.Geometry.Circle.Unwrap("circle", circle);
        }
        /// <summary>
        /// A NURBS curve wrapper unwraps to a spline interface, not to a trimmed curve.
        /// </summary>
        public static OblaLio.Geometry.ISpline RemoveWrapper(this OblaLio.Api.V16.Geometry.NurbsCurve curve)
        {
            return OblaLio.Api.V16.Geometry.NurbsCurve.Unwrap("curve", curve);
        }

        public static OblaLio.Geometry.Point3D RemoveWrapper(this OblaLio.Api.V16.Geometry.Point point)
            {
            return OblaLio.Api.V16.Geometry.Point.Unwrap("point", point);
                    }

        public static OblaLio.Geometry.Direction RemoveWrapper(this OblaLio.Api.V16.Geometry.Direction direction)
                    {
            return OblaLio.Api.V16.Geometry.Direction.Unwrap("direction", direction);
                    }

        /// <summary>
        /// The datum plane overload returns the general datum interface, while the point and line
        /// overloads return their specific datum types.
        /// </summary>
        public static OblaLio.IDatum RemoveWrapper(this OblaLio.Api.V16.DatumPlane plane)
        {
            return OblaLio.Api.V16.DatumPlane.Unwrap("plane", plane);
        }

        public static OblaLio.IDatumPoint RemoveWrapper(this OblaLio.Api.V16.DatumPoint point)
        {
            return OblaLio.Api.V16.DatumPoint.Unwrap("point", point);
        }

        public static OblaLio.IDatumLine RemoveWrapper(this OblaLio.Api.V16.DatumLine line)
        {
            return OblaLio.Api.V16.DatumLine.Unwrap("line", line);
        }

        public static OblaLio.Geometry.Matrix RemoveWrapper(this OblaLio.Api.V16.Geometry.Matrix matrix)
        {
            return OblaLio.Api.V16.Geometry.Matrix.Unwrap("matrix", matrix);
        }

        public static OblaLio.ICoordinateSystem RemoveWrapper(this OblaLio.Api.V16.CoordinateSystem system)
        {
            return OblaLio.Api.V16.CoordinateSystem.Unwrap("system", system);
        }

        public static OblaLio.IComponent RemoveWrapper(this OblaLio.Api.V16.Component comp)
        {
            return OblaLio.Api.V16.Component.Unwrap("component", comp);
        }

        public static OblaLio.IPart RemoveWrapper(this OblaLio.Api.V16.Part part)
        {
            return OblaLio.Api.V16.Part.Unwrap("part", part);
        }
    }
}
