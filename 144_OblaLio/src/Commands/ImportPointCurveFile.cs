/*
 * Reads a text file of point coordinates, groups the points into curves and adds each group to a
 * part as a sketch point, polyline or spline. Import reads every line and lets
 * PointCurveOptions.ParseHeader consume the leading key=value lines. It then passes the same line
 * index to ParseBody, which resumes at the first line the header rejected. ParseBody returns one
 * CurveData per curve number, each holding one or more point lists, and Import builds geometry
 * from each list according to the parsed options. When a body line fails to parse, the index is
 * left on that line so Import can report its number and text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// This command imports a point curve text file with the file format as follows:
    /// 
    /// VERSION=1.0
    /// POLYLINE=true
    /// 3D=false
    /// FIT=true
    /// FITTOL=0.01
    /// 9 44.88 -1.88
    /// 9 173.7 6.88
    /// 9 274.1 -27.38
    /// 9 371.3 60.38
    /// 9 473.3 -44.38
    /// 
    /// </summary>
    public static class ImportPointCurveFile
    {
        /// <summary>
        /// Header settings. Each nullable flag stays null when its key is absent, and the builders
        /// treat null as a default: unset Polyline gives a spline, unset In3D gives the
        /// curve-number column layout, and unset Fit gives the point-count rule in
        /// CreateSplineAuto.
        /// </summary>
        private struct PointCurveOptions
        {
            public bool? Polyline;
            public bool? In3D;
            public bool? Fit;
            public double? FitTol;
            public string Version;
            public IUnits Units;
            public Matrix Transformation;

            private PointCurveOptions(IUnits units, Matrix transform)
            {
                this.Units = units;
                this.Polyline = null;
                this.In3D = null;
                this.Fit = null;
                this.FitTol = null;
                this.Version = String.Empty;
                this.Transformation = transform;
            }

            /// <summary>
            /// Consumes header lines from i onward and advances i past each accepted one. On
            /// return, i points at the first line AddLine rejected, or at the end of the array.
            /// Blank lines are accepted, so any blank lines before the body are consumed here.
            /// </summary>
            public static PointCurveOptions ParseHeader(IUnits units, Matrix transform, string[] textLines, ref int i)
            {
                PointCurveOptions options = new PointCurveOptions(units, transform);
                while (i < textLines.Length)
                {
                    string line = textLines[i].Trim();
                    if(!options.AddLine(line))
                    {
                        break;
                    }
                    i++;
                }
                return options;
            }

            /// <summary>
            /// A line counts as header when, after lowercasing and splitting on '=' and spaces, it
            /// is blank or has exactly two tokens with a known key. "FITTOL=0.01" gives ["fittol",
            /// "0.01"], while the body line "9 44.88 -1.88" gives three tokens and ends the header.
            /// Any boolean value other than "true" sets the flag to false rather than leaving it
            /// unset.
            /// </summary>
            private bool AddLine(string s)
            {
                string[] parts = s.ToLower().Split(new[] { '=', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0)
                {
                    return true; //Comment
                }
                if (parts.Length != 2)
                {
                    return false; //Corrupt or body
                }

                if(parts[0].Equals("version", StringComparison.InvariantCultureIgnoreCase))
                {
                    this.Version = parts[1];
                    return true;
                }

                if (parts[0].Equals("polyline", StringComparison.InvariantCultureIgnoreCase))
                {
                    Polyline = parts[1].Equals("true", StringComparison.InvariantCultureIgnoreCase);
                    return true;
                }

                if (parts[0].Equals("3d", StringComparison.InvariantCultureIgnoreCase))
                {
                    In3D = parts[1].Equals("true", StringComparison.InvariantCultureIgnoreCase);
                    return true;
                }

                if (parts[0].Equals("fit", StringComparison.InvariantCultureIgnoreCase))
                {
                    Fit = parts[1].Equals("true", StringComparison.InvariantCultureIgnoreCase);
                    return true;
                }

                double value;
                // If the fittol value does not parse as a number, the line is treated as the start
                // of the body, and ParseBody then rejects it because its first field is not
                // numeric.
                if (parts[0].Equals("fittol", StringComparison.InvariantCultureIgnoreCase) &&
                    double.TryParse(parts[1], NumberStyles.Any, CultureInfo.InvariantCulture, out value))
                {
                    // The tolerance is converted from the file's units in the same way that
                    // ParseBody converts coordinates.
                    FitTol = Length.ConvertFrom(value, this.Units);
                    return true;
                }

                return false;
            }
        }

        public static bool Import(IUnits units, IDesign design, IPart importOntoPart, string fullInputTextFileName, Matrix transformation, ILayer layer)
        {
            // Parse the file data into curve segments
            int i = 0;
            // Errors from reading the file are not caught here and propagate out of Import as
            // exceptions.
            string[] lines = File.ReadAllLines(fullInputTextFileName);
            PointCurveOptions options = PointCurveOptions.ParseHeader(units, transformation, lines, ref i);
            ICollection<CurveData> curves = ParseBody(options, lines, ref i);
            // A null result means a body line failed to parse; it is reported with its one-based
            // line number. An empty collection means there were no body lines, and Import returns
            // false without a report.
            if(curves == null || curves.Count == 0)
            {
                if(curves == null)
                {
                    Session.Current.StatusQueue.ReportStatus(String.Format(Properties.Resources.InvalidPointCurveFileFormat, i + 1, lines[i]));
                }
                return false;
            }

            // Import them one by one into little CurvePoint or Wire bodies
            foreach(CurveData curve in curves)
            {
                foreach (IList<Point3D> polyLine in curve.Points)
                {
                    ITrimmedCurve geo;
                    // A list with a single point becomes a point curve, because a polyline or
                    // spline needs at least two points.
                    if(polyLine.Count == 1)
                    {
                        geo = TrimmedCurve.Create(new PointGeometryCurve(polyLine[0]));
                    }
                    else if(!options.Polyline.HasValue || !options.Polyline.Value)
                    {
                        geo = CreateSpline(polyLine, options);
                    }
                    else
                    {
                        geo = CreatePolyLine(polyLine);
                    }
                    // CreatePolyLine returns null when SplineCurve.CreatePolyLine yields nothing.
                    // That list is then skipped, and the remaining lists are still imported.
                    if (geo != null)
                    {
                        // Each list gets a sketch on the plane through its own points. Its name is
                        // a resource prefix plus the curve number, so sub-curves of one curve
                        // number share a name.
                        IPlane guidePlane = PlaneFactory.CreatePlaneFromPoints(polyLine);
                        string prefix = polyLine.Count > 1
                            ? Resources.Curve
                            : Resources.Point;
                        SketchCurve.CreateComplete(new SketchCurveCreationInfo(SketchHelper.DemandSketch(importOntoPart, guidePlane, SketchCurveContainerType.Model), layer, prefix + " " + curve.Index), geo);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Points that share one curve number, split into sub-curves. The constructor's empty first
        /// list is always filled by the AddPoint call that follows creation in ParseBody.
        /// </summary>
        private class CurveData
        {
            private bool subCurveTerminated;

            public IList<IList<Point3D>> Points
            {
                get;
                private set;
            }

            public int Index
            {
                get;
                private set;
            }

            public CurveData(int index)
            {
                this.Index = index;
                this.Points = new List<IList<Point3D>>
                {
                    new List<Point3D>()
                };
                this.subCurveTerminated = false;
            }

            /// <summary>
            /// Only sets a flag. The new list is created by the next AddPoint, so repeated or
            /// trailing blank lines never leave an empty sub-curve.
            /// </summary>
            public void TerminateSubCurve()
            {
                this.subCurveTerminated = true;
            }

            public void AddPoint(Point3D point)
            {
                if (this.subCurveTerminated)
                {
                    this.Points.Add(new List<Point3D>());
                    this.subCurveTerminated = false;
                }
                this.Points.GetLastMember().Add(point);
            }
        }

        /// <summary>
        /// Each row has three columns, read as (first, x, y). In the default mode the first column
        /// is an integer curve number, and z is that number minus one. For example, "9 44.88 -1.88"
        /// becomes curve 9 at (44.88, -1.88, 8), converted from file units and then transformed.
        /// When 3D=true, the first column is z itself, curves are numbered from 1, and each blank
        /// line moves to the next number.
        /// </summary>
        private static ICollection<CurveData> ParseBody(PointCurveOptions options, string[] textLines, ref int index)
        {
            Dictionary<int, CurveData> curves = new Dictionary<int, CurveData>();
            int curveValue = 1;
            bool indexOnly = !options.In3D.HasValue || !options.In3D.Value;
            while (index < textLines.Length)
            {
                // Tries comma separation first and falls back to whitespace, so "1, 2, 3" and "1 2
                // 3" both give three fields.
                string[] line = textLines[index].Split(new [] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if(line.Length != 3)
                {
                    line = textLines[index].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                }

                if(line.Length == 0) //Blank lines between point groups
                {
                    if(indexOnly)
                    {
                        // A blank line here always follows a point, because ParseHeader consumed
                        // the leading blanks, so curves[curveValue] already exists. The blank line
                        // splits the current curve rather than starting a new one.
                        curves[curveValue].TerminateSubCurve();
                    }
                    else
                    {
                        // Each blank line advances the number, so two consecutive blank lines skip
                        // a curve number.
                        curveValue++;
                    }
                    index++;
                    continue;
                }

                if (line.Length != 3)
                {
                    return null;
                }
                double x, y, z;
                for (int i = 0; i < line.Length; i++)
                {
                    line[i] = line[i].Trim();
                }
                if(indexOnly)
                {
                    if(!int.TryParse(line[0], out curveValue))
                    {
                        return null;
                    }
                    z = curveValue - 1; //Make it 0 based
                }
                else if(!double.TryParse(line[0], NumberStyles.Any, CultureInfo.InvariantCulture, out z))
                {
                    return null;
                }

                if(!double.TryParse(line[1], NumberStyles.Any, CultureInfo.InvariantCulture, out x) ||
                    !double.TryParse(line[2], NumberStyles.Any, CultureInfo.InvariantCulture, out y))
                {
                    return null;
                }
                IUnits units = options.Units;
                // Units are converted before the transformation is applied, so the matrix works in
                // model units.
                Point3D point = options.Transformation * new Point3D(
                    Length.ConvertFrom(x, units), Length.ConvertFrom(y, units), Length.ConvertFrom(z, units));
                if (!curves.ContainsKey(curveValue))
                {
                    curves.Add(curveValue, new CurveData(curveValue));
                }
                curves[curveValue].AddPoint(point);
                index++;
            }
            return curves.Values;
        }

        private static ITrimmedCurve CreatePolyLine(IList<Point3D> pointList)
        {
            ISpline closedSpline = SplineCurve.CreatePolyLine(pointList);
            if (closedSpline == null)
            {
                return null;
            }
            return TrimmedCurve.Create(closedSpline);
        }

        /// <summary>
        /// Auto based on the number of points
        /// </summary>
        private static ITrimmedCurve CreateSplineAuto(IList<Point3D> pointList)
        {
            // Fewer than 20 points are interpolated exactly with a cubic spline, which is closed
            // when the first and last points are equal.
            if (pointList.Count < 20)
            {
                return TrimmedCurve.Create(SplineCurve.InterpolateCubic(
                    pointList, null, null, 
                    pointList[0] == pointList.Last()));
            }

            else
            {
                Box bounds = new Box(pointList.ToArray());
                // The fitting tolerance scales with the size of the point cloud. A bounding
                // diameter of 100 gives 0.002, while a diameter of 0.5 gives 1e-05, which is
                // raised to the floor of 2e-05.
                double tol = Math.Max(
                    2e-05, bounds.Diameter
                     / 50000);
                double maxDist;
                return Modeler.DefaultModeler.Modeler.CreateSplineByFittingPts(
                    pointList, Vector.Zero, Vector.Zero, tol, 
                    pointList[0] == pointList.Last(), out maxDist);
            }
        }

        /// <summary>
        /// An unset Fit defers to CreateSplineAuto, Fit=false always interpolates, and Fit=true
        /// fits with FitTol or, if FitTol is absent, with Accuracy.FitTolerance. The reported
        /// maximum distance is discarded.
        /// </summary>
        private static ITrimmedCurve CreateSpline(IList<Point3D> pointList, PointCurveOptions options)
        {
            if (!options.Fit.HasValue)
            {
                return CreateSplineAuto(pointList);
            }
            else if(!options.Fit.Value)
            {
                return TrimmedCurve.Create(SplineCurve.InterpolateCubic(
                    pointList, null, null, 
                    pointList[0] == pointList.Last()));
            }
            else
            { // bool.HasValue && bool.Value
                double tol = options.FitTol.HasValue ? 
                    options.FitTol.Value : Accuracy.FitTolerance;
                double maxDist;
                return Modeler.DefaultModeler.Modeler.CreateSplineByFittingPts(
                    pointList, Vector.Zero, Vector.Zero, tol, 
                    pointList[0] == pointList.Last(), out maxDist);
            }
        }
    }
}
