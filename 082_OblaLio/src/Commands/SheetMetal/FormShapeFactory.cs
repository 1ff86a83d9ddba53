using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.SheetMetal;

namespace OblaLio.Commands.SheetMetal
{
    public static class FormShapeFactory
    {
        /// <summary>
        /// The number stored for <paramref name="type"/> in the form parameters; false when the
        /// parameter is missing or not a number.
        /// </summary>
        public static bool TryGetNumericParameterValue(SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters, SheetMetalFormParameterType type, out double value)
        {
            value = 0;
            if (parameters == null || !parameters.TryGetValue(type, out ISheetMetalObjectParameterValue parameter))
                return false;
            if (parameter is ISheetMetalObjectNumericParameterValue numeric)
                value = numeric.Value;
            else if (parameter is ISheetMetalFormNumericParameterValue formNumeric)
                value = formNumeric.Value;
            else
                return false;
            return true;
        }

        /// <summary>
        /// As the plain form; with <paramref name="mustBePositive"/> a value that is not a positive
        /// length counts as missing.
        /// </summary>
        public static bool TryGetNumericParameterValue(SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters, SheetMetalFormParameterType type, bool mustBePositive, out double value)
        {
            return TryGetNumericParameterValue(parameters, type, out value) && (!mustBePositive || Accuracy.LengthIsPositive(value));
        }

        /// <summary>
        /// The diameter (D) of a round form; false when the parameters give none.
        /// </summary>
        public static bool TryGetCircleDimensions(SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters, out double diameter)
        {
            return TryGetNumericParameterValue(parameters, SheetMetalFormParameterType.D, out diameter);
        }

        /// <summary>
        /// The first of <paramref name="types"/> the parameters hold a number for.
        /// </summary>
        private static bool TryGetFirstNumericParameterValue(SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters, out double value, params SheetMetalFormParameterType[] types)
        {
            value = 0;
            foreach (SheetMetalFormParameterType type in types)
                if (TryGetNumericParameterValue(parameters, type, out value))
                    return true;
            return false;
        }

        /// <summary>
        /// The side of a square form: L, or the Size the create-form tool gives.
        /// </summary>
        public static bool TryGetSquareDimensions(SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters, out double side)
        {
            return TryGetFirstNumericParameterValue(parameters, out side, SheetMetalFormParameterType.L, SheetMetalFormParameterType.Size);
        }

        /// <summary>
        /// The sides of a rectangular form: Width and L, or the MinorRadius and MajorRadius the
        /// create-form tool gives.
        /// </summary>
        public static bool TryGetRectangleDimensions(SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters, out double width, out double length)
        {
            length = 0;
            return TryGetFirstNumericParameterValue(parameters, out width, SheetMetalFormParameterType.Width, SheetMetalFormParameterType.MinorRadius)
                && TryGetFirstNumericParameterValue(parameters, out length, SheetMetalFormParameterType.L, SheetMetalFormParameterType.MajorRadius);
        }

        /// <summary>
        /// An oblong is sized as a rectangle.
        /// </summary>
        public static bool TryGetOblongDimensions(SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters, out double width, out double length)
        {
            return TryGetRectangleDimensions(parameters, out width, out length);
        }

        /// <summary>
        /// A double rectangle: two rails of <paramref name="outerWidth"/> (L or MajorRadius) along X,
        /// each <paramref name="innerLength"/> (Width or MinorRadius) deep, <paramref name="bendRadius"/>
        /// (Spacing) apart.
        /// </summary>
        public static bool TryGetDoubleRectangleDimensions(SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters, out double outerWidth, out double innerLength, out double bendRadius)
        {
            double width, length;
            outerWidth = innerLength = bendRadius = 0;
            if (!TryGetRectangleDimensions(parameters, out width, out length) || !TryGetNumericParameterValue(parameters, SheetMetalFormParameterType.Spacing, out bendRadius))
                return false;
            outerWidth = length;
            innerLength = width;
            return true;
        }

        public static SheetMetalObjectParameterList<SheetMetalFormParameterType> GetCircleParameters(double diameter)
        {
            return CreateParameters(SheetMetalFormParameterType.D, diameter);
        }

        public static SheetMetalObjectParameterList<SheetMetalFormParameterType> GetSquareParameters(double side)
        {
            return CreateParameters(SheetMetalFormParameterType.L, side);
        }

        public static SheetMetalObjectParameterList<SheetMetalFormParameterType> GetRectangleParameters(double width, double length)
        {
            SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters = CreateParameters(SheetMetalFormParameterType.Width, width);
            parameters.SetValue(SheetMetalFormParameterType.L, new SheetMetalObjectLengthParameterValue(length));
            return parameters;
        }

        public static SheetMetalObjectParameterList<SheetMetalFormParameterType> GetOblongParameters(double width, double length)
        {
            return GetRectangleParameters(width, length);
        }

        private static SheetMetalObjectParameterList<SheetMetalFormParameterType> CreateParameters(SheetMetalFormParameterType type, double value)
        {
            SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters = new SheetMetalObjectParameterList<SheetMetalFormParameterType>();
            parameters.SetValue(type, new SheetMetalObjectLengthParameterValue(value));
            return parameters;
        }

        /// <summary>
        /// The outline of a form of <paramref name="shape"/>, drawn about the world's origin in the
        /// XY plane (lengths along X, widths along Y), its sizes times <paramref name="scaleToOcc"/>.
        /// A circle's diameter is D, or the Radius or Mark the create-form tool gives (they hold the
        /// diameter, as EmbossSheetMetalCommand.CreateDimple reads it); a louver's is its trapezoid.
        /// Empty when the sizes are missing or the shape has no outline of its own (user defined).
        /// </summary>
        public static ICollection<ITrimmedCurve> CreateShape(SheetMetalFormType formType, SheetMetalFormShape shape, SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters, double scaleToOcc)
        {
            double width, length;
            switch (shape)
            {
                case SheetMetalFormShape.Circle:
                    double diameter;
                    if (TryGetCircleDimensions(parameters, out diameter)
                        || TryGetFirstNumericParameterValue(parameters, out diameter, SheetMetalFormParameterType.Radius, SheetMetalFormParameterType.Mark))
                        return CreateCircle(diameter, scaleToOcc);
                    break;
                case SheetMetalFormShape.Square:
                    double side;
                    if (TryGetSquareDimensions(parameters, out side))
                        return CreateRectangle(side, side, scaleToOcc);
                    break;
                case SheetMetalFormShape.Rectangle:
                    if (TryGetRectangleDimensions(parameters, out width, out length))
                        return CreateRectangle(length, width, scaleToOcc);
                    break;
                case SheetMetalFormShape.Oblong:
                    if (TryGetOblongDimensions(parameters, out width, out length))
                        return CreateOblong(length, width, scaleToOcc);
                    break;
                case SheetMetalFormShape.DoubleRectangle:
                    List<ITrimmedCurve> curves = new List<ITrimmedCurve>();
                    foreach (ICollection<ITrimmedCurve> part in CreateMultipartShape(formType, shape, parameters, scaleToOcc))
                        curves.AddRange(part);
                    return curves;
                case SheetMetalFormShape.Trapezoid:
                    return CreateIsoscelesTrapezoidForLouver(parameters, scaleToOcc);
            }
            return new List<ITrimmedCurve>();
        }

        /// <summary>
        /// The outline of a shape made of parts, each part its own closed set of curves: the two
        /// rails of a double rectangle; any other shape is one part, its CreateShape outline.
        /// </summary>
        public static IEnumerable<ICollection<ITrimmedCurve>> CreateMultipartShape(SheetMetalFormType formType, SheetMetalFormShape shape, SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters, double scaleToOcc)
        {
            if (shape != SheetMetalFormShape.DoubleRectangle)
                return new[] { CreateShape(formType, shape, parameters, scaleToOcc) };
            double outerWidth, innerLength, spacing;
            if (!TryGetDoubleRectangleDimensions(parameters, out outerWidth, out innerLength, out spacing))
                return new ICollection<ITrimmedCurve>[0];
            return CreateDoubleRectangle(outerWidth, innerLength, spacing, scaleToOcc);
        }

        /// <summary>
        /// A circle of <paramref name="diameter"/> about the origin in the XY plane.
        /// </summary>
        public static ICollection<ITrimmedCurve> CreateCircle(double diameter, double scaleToOcc)
        {
            return new[] { ArcFactory.CreateCircle(Point3D.Origin, diameter * scaleToOcc / 2 * Direction.DirX, Direction.DirZ) };
        }

        /// <summary>
        /// The rectangle <paramref name="length"/> (along X) by <paramref name="width"/> (along Y)
        /// about the origin: its edges from the corner at -X -Y counterclockwise, so edges 0 and 2 run
        /// along X.
        /// </summary>
        private static ICollection<ITrimmedCurve> CreateRectangle(double length, double width, double scaleToOcc)
        {
            return CreateRectangle(-length / 2 * scaleToOcc, length / 2 * scaleToOcc, -width / 2 * scaleToOcc, width / 2 * scaleToOcc);
        }

        private static ICollection<ITrimmedCurve> CreateRectangle(double xMin, double xMax, double yMin, double yMax)
        {
            return CreatePolygon(new[] { new Point3D(xMin, yMin, 0), new Point3D(xMax, yMin, 0), new Point3D(xMax, yMax, 0), new Point3D(xMin, yMax, 0) });
        }

        private static ICollection<ITrimmedCurve> CreatePolygon(IList<Point3D> points)
        {
            List<ITrimmedCurve> curves = new List<ITrimmedCurve>(points.Count);
            for (int i = 0; i < points.Count; i++)
                curves.Add(LineSegment.Create(points[i], points[(i + 1) % points.Count]));
            return curves;
        }

        /// <summary>
        /// The oblong <paramref name="length"/> by <paramref name="width"/> about the origin: two
        /// straight sides along the longer size, closed by half circles of half the shorter.
        /// </summary>
        private static ICollection<ITrimmedCurve> CreateOblong(double length, double width, double scaleToOcc)
        {
            double a = length / 2 * scaleToOcc, b = width / 2 * scaleToOcc;
            bool alongX = a >= b;
            double r = Math.Min(a, b), s = Math.Abs(a - b);
            if (s <= 0)
                return new[] { ArcFactory.CreateCircle(Point3D.Origin, r * Direction.DirX, Direction.DirZ) };
            Func<double, double, Point3D> point = (u, v) => alongX ? new Point3D(u, v, 0) : new Point3D(-v, u, 0);
            Point3D c0 = point(s, 0), c1 = point(-s, 0);
            return new List<ITrimmedCurve>
            {
                LineSegment.Create(point(-s, -r), point(s, -r)),
                ArcFactory.CreateArc(c0, point(s, -r), point(s, r), Direction.DirZ, false),
                LineSegment.Create(point(s, r), point(-s, r)),
                ArcFactory.CreateArc(c1, point(-s, r), point(-s, -r), Direction.DirZ, false)
            };
        }

        /// <summary>
        /// The two rails of a card guide or double rectangle: rectangles <paramref name="width"/>
        /// along X and <paramref name="offset"/> deep, <paramref name="spacing"/> apart about the X
        /// axis; edges 0 and 2 of each run along X.
        /// </summary>
        public static IEnumerable<ICollection<ITrimmedCurve>> CreateDoubleRectangle(double width, double offset, double spacing, double scaleToOcc)
        {
            double x = width / 2 * scaleToOcc, inner = spacing / 2 * scaleToOcc, outer = inner + offset * scaleToOcc;
            return new[] { CreateRectangle(-x, x, inner, outer), CreateRectangle(-x, x, -outer, -inner) };
        }

        /// <summary>
        /// The outline of a rounded louver: the rectangle <paramref name="length"/> (along X) by
        /// <paramref name="width"/> (along Y) about the origin; its edge 0 (along X at -Y) is the
        /// louver's axis, as EmbossSheetMetalCommand.CreateRoundedLouver makes it.
        /// </summary>
        public static ICollection<ITrimmedCurve> CreateRoundedLouver(double width, double length, double scaleToOcc)
        {
            return CreateRectangle(length, width, scaleToOcc);
        }

        /// <summary>
        /// The corners of a louver's outline about the origin, from its length L (along X), height H
        /// (along Y) and width (its depth out of the sheet): an isosceles trapezoid whose open edge
        /// (at -Y) runs the full length and whose hinge (at +Y, edge 2) is shorter by the width at each
        /// end, where the louver's sides rise out of the sheet.
        /// </summary>
        public static IList<Point3D> CreateIsoscelesTrapezoidPointsForLouver(SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters, double scaleToOcc)
        {
            double length, height, width;
            if (!TryGetNumericParameterValue(parameters, SheetMetalFormParameterType.L, out length)
                || !TryGetNumericParameterValue(parameters, SheetMetalFormParameterType.H, out height)
                || !TryGetNumericParameterValue(parameters, SheetMetalFormParameterType.Width, out width))
                return new Point3D[0];
            double a = length / 2 * scaleToOcc, b = height / 2 * scaleToOcc, d = width * scaleToOcc;
            return new[] { new Point3D(-a, -b, 0), new Point3D(a, -b, 0), new Point3D(a - d, b, 0), new Point3D(-a + d, b, 0) };
        }

        /// <summary>
        /// The edges of the louver's trapezoid, in the order of its corners (edge 2 is the hinge).
        /// </summary>
        public static ICollection<ITrimmedCurve> CreateIsoscelesTrapezoidForLouver(SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters, double scaleToOcc)
        {
            IList<Point3D> points = CreateIsoscelesTrapezoidPointsForLouver(parameters, scaleToOcc);
            return points.Count == 0 ? new List<ITrimmedCurve>() : CreatePolygon(points);
        }
    }
}
