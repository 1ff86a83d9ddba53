/*
 * Reads the geometry and topology sections of a QIF XML document into the reader's id-keyed
 * dictionaries: curves, surfaces paired with a reversed flag, vertices, edges and loops. Plane,
 * cylinder, cone, sphere and torus are built directly from their core elements, with lengths
 * multiplied by UnitScale. Extruded, ruled and revolved surfaces are built as a temporary modeler
 * body whose single face's surface is kept, and NURBS surfaces go through CreateBSplineSurface
 * after seam checks. Topology resolves ids through dictionaries filled earlier: vertices need
 * pointDict, edges need curve13Dict and vertexDict, and fins need edgeDict and curve12Dict. The
 * sets must therefore be read in that order, and fins are paired across loops once the whole loop
 * set is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;
using TranslatorUtil = OblaLio.TranslatorUtilities.GeometryUtilities;
using Vector = OblaLio.Geometry.Vector;


namespace OblaLio.QIF
{
    public partial class QIFReader
    {
        /// <summary>
        /// Fills curve13Dict with one entry per element child, keyed by its id attribute. A null
        /// set returns at once, non-element nodes such as whitespace or comments are skipped, and
        /// curves for which GetCurve13 returns null get no entry, so later edge lookups for that id
        /// miss.
        /// </summary>
        private void GetCurve13Set(XmlElement curve13Set)
        {
            if (curve13Set == null) return;

            // Process all the curves
            foreach (XmlNode childNode in curve13Set.ChildNodes)
            {
                if (childNode.NodeType == XmlNodeType.Element)
                {
                    XmlElement curve13 = childNode as XmlElement;
                    // The id is read before the curve is parsed. A child without an id attribute
                    // gets null from the attribute indexer, and reading Value then throws, which
                    // stops the whole set.
                    int id = XmlConvert.ToInt32(curve13.Attributes["id"].Value);
                    ITrimmedCurve qifCurve = GetCurve13(curve13);
                    if (qifCurve != null)
                    {
                        curve13Dict.Add(id, qifCurve);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a Plane from the Origin point and the DirU and DirV directions, used as its x and
        /// y axes. The domain attributes are read from the core element's attributes rather than
        /// from child elements.
        /// </summary>
        private ISurface GetPlane23(XmlElement plane23)
        {
            XmlElement core = QIFHelper.GetFirstChildElement(plane23, "Plane23Core");

            // Get the domain
            Interval domainU = QIFHelper.GetDomain(core.Attributes["domainU"]);
            Interval domainV = QIFHelper.GetDomain(core.Attributes["domainV"]);

            // Get the origin
            XmlElement originElement = QIFHelper.GetFirstChildElement(core, "Origin");
            // Only positions and lengths are multiplied by UnitScale. Directions are unit vectors
            // and are read unscaled throughout this file.
            Point3D origin = QIFHelper.GetPoint3D(originElement, UnitScale);

            // Get the directions
            XmlElement dirU = QIFHelper.GetFirstChildElement(core, "DirU");
            Direction xDirection = QIFHelper.GetDirection(dirU);
            XmlElement dirV = QIFHelper.GetFirstChildElement(core, "DirV");
            Direction yDirection = QIFHelper.GetDirection(dirV);

            return new Plane(origin, xDirection, yDirection);
        }

        /// <summary>
        /// Builds a Cylinder from the axis point, axis direction and half the diameter. The
        /// reversed flag is passed back through the ref parameter for GetSurfaceSet to store next
        /// to the surface.
        /// </summary>
        private ISurface GetCylinder23(XmlElement cylinder23, ref bool reversed)
        {
            XmlElement core = QIFHelper.GetFirstChildElement(cylinder23, "Cylinder23Core");

            // The flag is reset first so a caller never keeps a value from a previous surface.
            // Only the exact text "1" sets it, so a missing attribute, "0" or "true" all leave it
            // false.
            reversed = false;
            if (core.Attributes["turnedV"] != null)
            {
                reversed = (core.Attributes["turnedV"].Value == "1");
            }

            double scaleU = 1;
            if (core.Attributes["scaleU"] != null)
            {
                scaleU = XmlConvert.ToDouble(core.Attributes["scaleU"].Value);
            }
            double scaleV = 1;
            if (core.Attributes["scaleV"] != null)
            {
                scaleV = XmlConvert.ToDouble(core.Attributes["scaleV"].Value);
            }

            // Get the radius
            double diameter = XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(core, "Diameter").InnerText) * UnitScale;
            // Example: a Diameter of 20 with a UnitScale of 0.001 gives a diameter of 0.02 and a
            // radius of 0.01.
            double radius = diameter * 0.5;
            double length = XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(core, "Length").InnerText) * UnitScale;

            // Get the Axis - Location and Direction
            XmlElement axisElement = QIFHelper.GetFirstChildElement(core, "Axis");
            Point3D axisPoint = QIFHelper.GetPoint3D(QIFHelper.GetFirstChildElement(axisElement, "AxisPoint"), UnitScale);
            Direction axisDir = QIFHelper.GetDirection(QIFHelper.GetFirstChildElement(axisElement, "Direction"));

            // Get the Domain Angle
            XmlElement sweepElement = QIFHelper.GetFirstChildElement(core, "Sweep");
            Direction sweepDirX = QIFHelper.GetDirection(QIFHelper.GetFirstChildElement(sweepElement, "DirBeg"));
            Interval domainAngle = QIFHelper.GetDomain(QIFHelper.GetFirstChildElement(sweepElement, "DomainAngle"));

            return new Cylinder(axisPoint, axisDir, radius);
        }

        /// <summary>
        /// Builds a Cone whose origin sits at the end with the larger diameter, with its direction
        /// pointing away from the narrower end. The radius is that larger radius, and the half
        /// angle comes from the radius difference over the length. Reversed is always false here
        /// because turnedV is not read for cones.
        /// </summary>
        private ISurface GetCone23(XmlElement cone23, ref bool reversed)
        {
            XmlElement core = QIFHelper.GetFirstChildElement(cone23, "Cone23Core");

            reversed = false;

            double scaleU = 1;
            if (core.Attributes["scaleU"] != null)
            {
                scaleU = XmlConvert.ToDouble(core.Attributes["scaleU"].Value);
            }
            double scaleV = 1;
            if (core.Attributes["scaleV"] != null)
            {
                scaleV = XmlConvert.ToDouble(core.Attributes["scaleV"].Value);
            }

            // Get the radiuses
            double diameterBottom = XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(core, "DiameterBottom").InnerText) * UnitScale;
            double diameterTop = XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(core, "DiameterTop").InnerText) * UnitScale;

            double length = XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(core, "Length").InnerText) * UnitScale;

            // Get the Axis - Location and Direction
            XmlElement axisElement = QIFHelper.GetFirstChildElement(core, "Axis");
            Point3D axisPoint = QIFHelper.GetPoint3D(QIFHelper.GetFirstChildElement(axisElement, "AxisPoint"), UnitScale);
            Direction axisDir = QIFHelper.GetDirection(QIFHelper.GetFirstChildElement(axisElement, "Direction"));

            // Get the Domain Angle
            XmlElement sweepElement = QIFHelper.GetFirstChildElement(core, "Sweep");
            Direction sweepDirX = QIFHelper.GetDirection(QIFHelper.GetFirstChildElement(sweepElement, "DirBeg"));
            Interval domainAngle = QIFHelper.GetDomain(QIFHelper.GetFirstChildElement(sweepElement, "DomainAngle"));

            // Example: DiameterBottom 10, DiameterTop 4 and Length 3 give atan(|5 − 2| / 3) =
            // atan(1) = π/4. A zero length with unequal diameters gives atan(+∞) = π/2, and with
            // equal diameters it gives 0/0, so NaN.
            double halfAngle = Math.Atan(Math.Abs(diameterBottom * 0.5 - diameterTop * 0.5) / length);
            double radius = Math.Max(diameterBottom, diameterTop) * 0.5;

            Point3D origine = axisPoint;
            Direction xdir = -axisDir;
            // When the bottom is narrower, the origin moves to the top end (axisPoint plus length
            // along the axis) and the direction follows the axis. Otherwise the origin stays at
            // axisPoint with the direction reversed. Either way it points from the narrow end
            // toward the wide end.
            if (diameterBottom < diameterTop)
            {
                origine = axisPoint + length * axisDir;
                xdir = axisDir;
            }

            return new Cone(origine, xdir, radius, halfAngle);
        }

        /// <summary>
        /// Builds a Sphere from the Location point and half the Diameter, passing the turnedV flag
        /// back through reversed.
        /// </summary>
        private ISurface GetSphere23(XmlElement sphere23, ref bool reversed)
        {
            XmlElement core = QIFHelper.GetFirstChildElement(sphere23, "Sphere23Core");
            reversed = false;

            if (core.Attributes["turnedV"] != null)
            {
                reversed = core.Attributes["turnedV"].Value == "1";
            }

            double scaleU = 1;
            if (core.Attributes["scaleU"] != null)
            {
                scaleU = XmlConvert.ToDouble(core.Attributes["scaleU"].Value);
            }
            double scaleV = 1;
            if (core.Attributes["scaleV"] != null)
            {
                scaleV = XmlConvert.ToDouble(core.Attributes["scaleV"].Value);
            }

            // Get the radius
            double diameter = XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(core, "Diameter").InnerText) * UnitScale;

            // Get the Center
            Point3D center = QIFHelper.GetPoint3D(QIFHelper.GetFirstChildElement(core, "Location"), UnitScale);

            XmlElement lngLatElement = QIFHelper.GetFirstChildElement(core, "LatitudeLongitudeSweep");
            Direction sphPrimeDir = QIFHelper.GetDirection(QIFHelper.GetFirstChildElement(lngLatElement, "DirMeridianPrime"));
            Interval latitude = QIFHelper.GetDomain(QIFHelper.GetFirstChildElement(lngLatElement, "DomainLatitude"));
            Interval longitude = QIFHelper.GetDomain(QIFHelper.GetFirstChildElement(lngLatElement, "DomainLongitude"));
            Direction northPole = QIFHelper.GetDirection(QIFHelper.GetFirstChildElement(lngLatElement, "DirNorthPole"));

            return new Sphere(center, diameter * 0.5);
        }

        /// <summary>
        /// Builds a Torus from the axis point, the prime meridian direction, a derived third
        /// direction, and half of each diameter, with major before minor. Example: DiameterMajor 40
        /// and DiameterMinor 10 give radii 20 and 5, before UnitScale is applied.
        /// </summary>
        private ISurface GetTorus23(XmlElement torus23, ref bool reversed)
        {
            XmlElement core = QIFHelper.GetFirstChildElement(torus23, "Torus23Core");
            reversed = false;

            if (core.Attributes["turnedV"] != null)
            {
                reversed = core.Attributes["turnedV"].Value == "1";
            }

            double offsetV = 0;
            if (core.Attributes["offsetV"] != null)
            {
                offsetV = XmlConvert.ToDouble(core.Attributes["offsetV"].Value);
            }
            double scaleU = 1;
            if (core.Attributes["scaleU"] != null)
            {
                scaleU = XmlConvert.ToDouble(core.Attributes["scaleU"].Value);
            }
            double scaleV = 1;
            if (core.Attributes["scaleV"] != null)
            {
                scaleV = XmlConvert.ToDouble(core.Attributes["scaleV"].Value);
            }

            double diameterMinor = XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(core, "DiameterMinor").InnerText) * UnitScale;
            double diameterMajor = XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(core, "DiameterMajor").InnerText) * UnitScale;

            // Get the Axis - Location and Direction
            XmlElement axisElement = QIFHelper.GetFirstChildElement(core, "Axis");
            Point3D axisPoint = QIFHelper.GetPoint3D(QIFHelper.GetFirstChildElement(axisElement, "AxisPoint"), UnitScale);
            Direction axisDir = QIFHelper.GetDirection(QIFHelper.GetFirstChildElement(axisElement, "Direction"));

            // Get the Domain Angle
            XmlElement lngLatElement = QIFHelper.GetFirstChildElement(core, "LatitudeLongitudeSweep");

            Direction torusPrimeDir = QIFHelper.GetDirection(QIFHelper.GetFirstChildElement(lngLatElement, "DirMeridianPrime"));

            Interval latitude = QIFHelper.GetDomain(QIFHelper.GetFirstChildElement(lngLatElement, "DomainLatitude"));
            Interval longitude = QIFHelper.GetDomain(QIFHelper.GetFirstChildElement(lngLatElement, "DomainLongitude"));

            // The third direction is derived as the cross product, so it is perpendicular to both
            // inputs. For an axis along Z and a prime meridian along X it is Y.
            Direction northPole = Direction.Cross(axisDir, torusPrimeDir);

            return new Torus(axisPoint, torusPrimeDir, northPole, diameterMajor * 0.5, diameterMinor * 0.5);
        }

        /// <summary>
        /// Rebuilds the extrusion as a modeler body. A straight segment runs from the profile
        /// curve's start point to the termination point, and ExtrudeSketch receives that segment
        /// together with the profile curve. Only a body with a single face yields a surface. A null
        /// body, or one for which TryGetSingleMember reports false, gives null.
        /// </summary>
        private ISurface GetExtrude23(XmlElement extrude23)
        {
            // Let's get the curve
            XmlElement core = QIFHelper.GetFirstChildElement(extrude23, "Extrude23Core");
            Point3D termPoint = QIFHelper.GetPoint3D(QIFHelper.GetFirstChildElement(core, "TerminationPoint"), UnitScale);
            XmlElement curveElement = QIFHelper.GetFirstChildElement(core, "Curve");
            ITrimmedCurve extrudedCurve = GetCurve13(curveElement);
            ITrimmedCurve extrudeLine = new LineSegment(extrudedCurve.StartPoint, termPoint);

            ISolidBody tmpBody = DefaultModeler.Modeler.CreateModel().ExtrudeSketch(
                CollectionHelper.Create(extrudeLine), CollectionHelper.Create(extrudedCurve), (CopyTracker)null, true, true, (ICollection<ITrimmedCurve>)null);
            if (tmpBody != null)
            {
                IFace face = null;
                if (CollectionHelper.TryGetSingleMember(tmpBody.Faces, out face))
                {
                    ISurface surface = ((IHasSurface)face).Surface;
                    // The surface is taken from the face before the temporary body is disposed.
                    // The body is disposed on both paths where it exists, so each call leaves no
                    // body behind.
                    tmpBody.Dispose();
                    return surface;
                }
                tmpBody.Dispose();
            }

            return null;
        }

        /// <summary>
        /// Lofts two single-curve profiles built from the Curve children into a one-face body and
        /// keeps that face's surface. Each GetCurve13 result is added without a null check, so an
        /// unparsed curve still counts toward the two.
        /// </summary>
        private ISurface GetRuled23(XmlElement ruled23)
        {
            XmlElement core = QIFHelper.GetFirstChildElement(ruled23, "Ruled23Core");

            bool turnedCurve = false;
            if (core.Attributes["turnedSecondCurve"] != null)
            {
                turnedCurve = core.Attributes["turnedSecondCurve"].Value == "1";
            }

            IList<ITrimmedCurve> boundaryCurves = new List<ITrimmedCurve>();

            foreach (XmlElement ruled23Curve in QIFHelper.GetChildElements(core, "Curve"))
            {
                ITrimmedCurve boundaryCurve = GetCurve13(ruled23Curve);
                boundaryCurves.Add(boundaryCurve);
            }
            // Exactly two boundary curves are needed. With one or three curves the method returns
            // null, and GetSurfaceSet then stores nothing for that id.
            if (boundaryCurves.Count != 2)
            {
                return null;
            }

            // Let's create the loft surface
            IList<ICollection<ITrimmedCurve>> profiles = new List<ICollection<ITrimmedCurve>>(2);
            profiles.Add(CollectionHelper.Create(boundaryCurves[0]));
            profiles.Add(CollectionHelper.Create(boundaryCurves[1]));

            ISolidBody tmpBody = DefaultModeler.Modeler.CreateModel().LoftProfiles(profiles, (IList<ITrimmedCurve>)null, false, true, false);
            if (tmpBody != null)
            {
                IFace face = null;
                if (CollectionHelper.TryGetSingleMember(tmpBody.Faces, out face))
                {
                    ISurface surface = ((IHasSurface)face).Surface;
                    tmpBody.Dispose();
                    return surface;
                }
                tmpBody.Dispose();
            }

            return null;
        }

        /// <summary>
        /// Rebuilds a surface of revolution by constructing a circular section and passing it,
        /// together with the generatrix, to ExtrudeSketch. The circle is centred where the
        /// generatrix midpoint projects onto the axis, and its radius is the distance from that
        /// point to the midpoint.
        /// </summary>
        private ISurface GetRevolution23(XmlElement revolution23)
        {
            XmlElement core = QIFHelper.GetFirstChildElement(revolution23, "Revolution23Core");

            Interval angle = QIFHelper.GetDomain(core.Attributes["angle"]);

            // Get the Axis - Location and Direction
            XmlElement axisElement = QIFHelper.GetFirstChildElement(core, "Axis");
            Point3D axisPoint = QIFHelper.GetPoint3D(QIFHelper.GetFirstChildElement(axisElement, "AxisPoint"), UnitScale);
            Direction axisDir = QIFHelper.GetDirection(QIFHelper.GetFirstChildElement(axisElement, "Direction"));

            XmlElement generatrixElement = QIFHelper.GetFirstChildElement(core, "Generatrix");
            ITrimmedCurve generatrix = GetCurve13(generatrixElement);

            // Let's create the circle. More tricky to be sure that it is the same circle as in the QIF file
            Line axis = new Line(axisPoint, axisDir);

            //We are looking for the radius and the plane of the circle. We compute a radius as a distance between the generatrix and its orthogonal projection on the axix from its mid point.

            Point3D u = axis.ProjectPoint(generatrix.MidPoint).Point;
            Vector r = generatrix.MidPoint - u;
            Direction planeDir;
            double radius;
            // Decompose splits r into its unit direction and its length. Example: with the axis
            // through the origin along Z and a midpoint at (3,0,5), u is (0,0,5), r is (3,0,0),
            // planeDir is X and the radius is 3.
            r.Decompose(out planeDir, out radius);

            //Wow, the direction of the circular section is the direction of the the axis + the direction of the generatrix
            Direction xDirCirc = Direction.Cross(axis.Direction, planeDir);
            ITrimmedCurve section = null;
            // A span at least 2π within angular accuracy gives an untrimmed full circle. A smaller
            // span trims the circle to the angle interval read from the angle attribute, so a span
            // of 6.2831853 counts as full.
            if (Accuracy.CompareAngle(angle.Span, 2.0 * Math.PI) >= 0)
            {
                section = TrimmedCurve.Create(new Circle(u, planeDir, xDirCirc, radius));
            } else
            {
                section = TrimmedCurve.Create(new Circle(u, planeDir, xDirCirc, radius), angle);
            }


            ISolidBody tmpBody = DefaultModeler.Modeler.CreateModel().ExtrudeSketch(
                CollectionHelper.Create(section), CollectionHelper.Create(generatrix), (CopyTracker)null, true, true, (ICollection<ITrimmedCurve>)null);
            if (tmpBody != null)
            {
                IFace face = null;
                if (CollectionHelper.TryGetSingleMember(tmpBody.Faces, out face))
                {
                    ISurface surface = ((IHasSurface)face).Surface;
                    tmpBody.Dispose();
                    return surface;
                }
                tmpBody.Dispose();
            }

            return null;
        }

        /// <summary>
        /// Builds a B-spline surface from OrderU and OrderV, the U and V knots, the flat xyz
        /// control-point list and optional weights. It detects seams by comparing control points at
        /// the borders of the net, asks for G1 adjustment on each seam found, and then calls
        /// CreateBSplineSurface.
        /// </summary>
        private ISurface GetNurbs23(XmlElement nurbs23)
        {
            XmlElement core = QIFHelper.GetFirstChildElement(nurbs23, "Nurbs23Core");

            int orderU = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(core, "OrderU").InnerText);
            int orderV = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(core, "OrderV").InnerText);

            // Get the Knots for U
            XmlElement knotsUElement = QIFHelper.GetFirstChildElement(core, "KnotsU");
            int knotsUCount = XmlConvert.ToInt32(knotsUElement.Attributes["N"].Value);
            IList<double> knotsU = QIFHelper.ConvertToDoubles(knotsUElement.InnerText);

            // Get the Knots for V
            XmlElement knotsVElement = QIFHelper.GetFirstChildElement(core, "KnotsV");
            int knotsVCount = XmlConvert.ToInt32(knotsVElement.Attributes["N"].Value);
            IList<double> knotsV = QIFHelper.ConvertToDoubles(knotsVElement.InnerText);

            // Get the control points
            IList<double> controlPointsList = new List<double>();

            XmlElement controlPointsElement = QIFHelper.GetFirstChildElement(core, "CPs");

            if (controlPointsElement != null)
            {
                int CpsCount = XmlConvert.ToInt32(controlPointsElement.Attributes["N"].Value);
                // Coordinates come as a flat list of doubles, three per control point.
                controlPointsList = QIFHelper.ConvertToDoubles(controlPointsElement.InnerText);
            }

            XmlElement controlPointsBinaryElement = QIFHelper.GetFirstChildElement(core, "CPsBinary");

            if (controlPointsBinaryElement != null)
            {
                int CpsCount = XmlConvert.ToInt32(controlPointsBinaryElement.Attributes["N"].Value);
                // CPsBinary is read after CPs, so when both are present the binary values replace
                // the text values. When neither is present the list stays empty, and the closure
                // checks below have no coordinates to read.
                controlPointsList = QIFHelper.GetDoubles(controlPointsBinaryElement);
            }

            IList<double> scaledControlPointsList = new List<double>();

            // Only coordinates are multiplied by UnitScale. Weights are ratios and are passed
            // unscaled.
            for (int idx = 0; idx < controlPointsList.Count; idx++)
            {
                scaledControlPointsList.Add(controlPointsList[idx] * UnitScale);
            }

            // Get the weights if any
            IList<double> weights = null;

            XmlElement weightsElement = QIFHelper.GetFirstChildElement(core, "Weights");

            if (weightsElement != null)
            {
                int weightCount = XmlConvert.ToInt32(weightsElement.Attributes["N"].Value);
                // Weights stay null when the element is absent, and that null reaches
                // CreateBSplineSurface.
                weights = QIFHelper.ConvertToDoubles(weightsElement.InnerText);
            }

            //Some adjustments
            double adjustTolerance = Accuracy.LengthAccuracy;
            // By the usual relation knots = control points + order, these differences are the
            // control-point counts in U and V. They are also the third and fourth arguments to
            // CreateBSplineSurface.
            int degU = knotsUCount - orderU;
            int degV = knotsVCount - orderV;
            // Integer division picks a middle index. Example: knotsU 10 and orderU 4 give degU 6
            // and uPoints 2. Knots 9 and order 4 in V give degV 5 and vPoints 2.
            int uPoints = (degU - 1) / 2;
            int vPoints = (degV - 1) / 2;
            //Get points and check for closed/periodic
            int offsetcp = 3 * (vPoints);   //V on first row
            Point3D firstCp = new Point3D(scaledControlPointsList[offsetcp], scaledControlPointsList[offsetcp + 1], scaledControlPointsList[offsetcp + 2]);
            // Row uPoints, column 0. In the example this is 3 × 5 × 2 = 30, which is point 10.
            int offsetCpV = (3 * (degV) * uPoints); //U on first column
            Point3D firstCpV = new Point3D(scaledControlPointsList[offsetCpV], scaledControlPointsList[offsetCpV + 1], scaledControlPointsList[offsetCpV + 2]);
            //surface is closed in U from 0 to 2pi or 360° (U --> V) 
            int offsetcpVl = offsetCpV + 3 * ((degV) - 1); //last V on last row
            Point3D lastCpV = new Point3D(scaledControlPointsList[offsetcpVl], scaledControlPointsList[offsetcpVl + 1], scaledControlPointsList[offsetcpVl + 2]);
            //surface is closed in V from 0 to pi or 180°(V --> U)
            int offsetcpl = offsetcp + 3 * ((degV) * (degU - 1)); //last V on first row
            Point3D lastCp = new Point3D(scaledControlPointsList[offsetcpl], scaledControlPointsList[offsetcpl + 1], scaledControlPointsList[offsetcpl + 2]);
            //booleans
            bool closedU = false;
            bool closedV = false;
            bool g1U = false;
            bool g1V = false;
            // The middle-column points of the first and last rows are compared with Point3D's ==
            // operator. Equal points mark the net as closed in U.
            if (firstCp == lastCp) //closedU (U fixed)
            {
                closedU = true;
            }
            // The middle-row points of the first and last columns are compared the same way for V.
            if (firstCpV == lastCpV) //closedV (V fixed)
            {
                closedV = true;
            }
            //These might be redundant checks, but there could open surfaces with a seam.
            //G1 continuity
            if (closedU && !g1U)
            {
                // The adjustment runs only across a detected seam, with direction index 0 for U
                // and 1 for V. It receives the scaled coordinate list, and its result becomes the
                // G1 flag passed to CreateBSplineSurface.
                g1U = TranslatorUtil.AdjustQuasiG1Continuity(degU, degV, scaledControlPointsList, 0, adjustTolerance);
            }
            if (closedV && !g1V)
            {
                g1V = TranslatorUtil.AdjustQuasiG1Continuity(degU, degV, scaledControlPointsList, 1, adjustTolerance);
            }


            return DefaultModeler.Modeler.CreateBSplineSurface(orderU, orderV, knotsUCount - orderU, knotsVCount - orderV, closedU, closedV, g1U , g1V, knotsU, knotsV, scaledControlPointsList, weights);
        }

        /// <summary>
        /// Reads a Distance scaled by UnitScale and a nested Surface element, resolves the base
        /// through GetSurface, and offsets it. Nesting can recurse through further Offset23
        /// elements. The base surface's reversed flag stays local, and the offset is created
        /// directly on GetSurface's result, so the base must resolve to a supported surface.
        /// </summary>
        private ISurface GetOffset23(XmlElement offset23)
        {
            XmlElement core = QIFHelper.GetFirstChildElement(offset23, "Offset23Core");

            double distance = XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(core, "Distance").InnerText) * UnitScale;
            XmlElement surfaceElement = QIFHelper.GetFirstChildElement(core, "Surface");

            bool reversed = false;

            return GetSurface(surfaceElement, ref reversed).CreateOffsetSurface(distance);
        }

        #region Surface

        /// <summary>
        /// Dispatches on the element name to the matching builder, and returns null for any name
        /// whose branch assigns no surface. The reversed flag is reset here and can only be set by
        /// the cylinder, cone, sphere and torus builders, so all other kinds report false.
        /// </summary>
        private ISurface GetSurface(XmlElement surfaceElement, ref bool reversed)
        {
            ISurface surface = null;
            reversed = false;
            if (surfaceElement.Name == "Plane23")
            {
                surface = GetPlane23(surfaceElement);
            }
            else if (surfaceElement.Name == "Cylinder23")
            {
                surface = GetCylinder23(surfaceElement, ref reversed);
            }
            else if (surfaceElement.Name == "Cone23")
            {
                surface = GetCone23(surfaceElement, ref reversed);
            }
            else if (surfaceElement.Name == "Sphere23")
            {
                surface = GetSphere23(surfaceElement, ref reversed);
            }
            else if (surfaceElement.Name == "Torus23")
            {
                surface = GetTorus23(surfaceElement, ref reversed);
            }
            else if (surfaceElement.Name == "Extrude23")
            {
                surface = GetExtrude23(surfaceElement);
            }
            else if (surfaceElement.Name == "Ruled23")
            {
                surface = GetRuled23(surfaceElement);
            }
            else if (surfaceElement.Name == "Revolution23")
            {
                surface = GetRevolution23(surfaceElement);
            }
            else if (surfaceElement.Name == "Spline23")
            {
            }
            else if (surfaceElement.Name == "Nurbs23")
            {
                surface = GetNurbs23(surfaceElement);
            }
            else if (surfaceElement.Name == "Offset23")
            {
                surface = GetOffset23(surfaceElement);
            }

            return surface;
        }

        /// <summary>
        /// Fills surfaceDict with each surface and its reversed flag, keyed by the element's id.
        /// Elements whose surface comes back null get no entry, so faces referring to them find
        /// nothing.
        /// </summary>
        private void GetSurfaceSet(XmlElement surfaceSet)
        {
            if (surfaceSet == null) return;

            // Process all the surfaces
            foreach (XmlNode childNode in surfaceSet.ChildNodes)
            {
                if (childNode.NodeType == XmlNodeType.Element)
                {
                    XmlElement surfaceElement = childNode as XmlElement;
                    int id = XmlConvert.ToInt32(surfaceElement.Attributes["id"].Value);

                    // A fresh flag for each element keeps one surface's orientation from carrying
                    // over to the next.
                    bool isReversed = false;
                    ISurface surface = GetSurface(surfaceElement, ref isReversed);
                    if (surface != null)
                    {
                        surfaceDict.Add(id, new Pair<ISurface, bool>(surface, isReversed));
                    }
                }
            }
        }
        #endregion

        #region Vertex/Edge/Loop parsing

        /// <summary>
        /// Builds a vertex from its id, an optional tolerance scaled by UnitScale (0 when absent),
        /// and a point looked up by id in pointDict. It returns null when the point id is unknown,
        /// so points must be read before vertices.
        /// </summary>
        private QIFVertex GetVertex(XmlElement vertex)
        {
            int vertexId = XmlConvert.ToInt32(vertex.Attributes["id"].Value);
            double tolerance = 0;
            if (vertex.Attributes["tolerance"] != null)
            {
                tolerance = XmlConvert.ToDouble(vertex.Attributes["tolerance"].Value) * UnitScale;
            }
            XmlElement pointElement = QIFHelper.GetFirstChildElement(vertex, "Point");
            int pointId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(pointElement, "Id").InnerText);
            Point3D point;
            if (pointDict.TryGetValue(pointId, out point))
            {
                return new QIFVertex(vertexId, point, tolerance);
            }
            return null;
        }

        /// <summary>
        /// Only children named Vertex are read. Vertices whose point cannot be resolved get no
        /// entry, and edges referring to them are dropped later.
        /// </summary>
        private void GetVertexSet(XmlElement vertexSet)
        {
            if (vertexSet == null) return;
            foreach (XmlElement vertex in QIFHelper.GetChildElements(vertexSet, "Vertex"))
            {
                int id = XmlConvert.ToInt32(vertex.Attributes["id"].Value);
                QIFVertex qifVertex = GetVertex(vertex);
                if (qifVertex != null)
                {
                    vertexDict.Add(id, qifVertex);
                }
            }
        }

        /// <summary>
        /// Builds an edge from its curve id and its begin and end vertex ids, resolved through
        /// curve13Dict and vertexDict, with an optional scaled tolerance. All three must resolve:
        /// the &amp;&amp; chain stops at the first miss and the method returns null, so curves and
        /// vertices must be loaded first.
        /// </summary>
        private QIFEdge GetEdge(XmlElement edge)
        {
            int edgeId = XmlConvert.ToInt32(edge.Attributes["id"].Value);
            double tolerance = 0;
            if (edge.Attributes["tolerance"] != null)
            {
                tolerance = XmlConvert.ToDouble(edge.Attributes["tolerance"].Value) * UnitScale;
            }
            XmlElement curve13Element = QIFHelper.GetFirstChildElement(edge, "Curve");
            int curveId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(curve13Element, "Id").InnerText);
            XmlElement vertexBegElement = QIFHelper.GetFirstChildElement(edge, "VertexBeg");
            int vertexBegId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(vertexBegElement, "Id").InnerText);
            XmlElement vertexEndElement = QIFHelper.GetFirstChildElement(edge, "VertexEnd");
            int vertexEndId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(vertexEndElement, "Id").InnerText);
            ITrimmedCurve curve;
            QIFVertex beg = null;
            QIFVertex end = null;
            if (curve13Dict.TryGetValue(curveId, out curve) &&
                vertexDict.TryGetValue(vertexBegId, out beg) &&
                vertexDict.TryGetValue(vertexEndId, out end))
            {
                return new QIFEdge(edgeId, curve, beg, end, tolerance);
            }
            return null;
        }

        /// <summary>
        /// Fills edgeDict from the Edge children, skipping edges whose references did not resolve.
        /// </summary>
        private void GetEdgeSet(XmlElement edgeSet)
        {
            if (edgeSet == null) return;
            foreach (XmlElement edge in QIFHelper.GetChildElements(edgeSet, "Edge"))
            {
                int id = XmlConvert.ToInt32(edge.Attributes["id"].Value);
                QIFEdge qifEdge = GetEdge(edge);
                if (qifEdge != null)
                {
                    edgeDict.Add(id, qifEdge);
                }
            }
        }

        /// <summary>
        /// Builds a fin for one CoEdge: the referenced edge, the turned flag (true only for "1"),
        /// an optional parameter-space curve element from curve12Dict, and the owning loop. The fin
        /// is registered on its edge through AddFin, so each edge gathers its fins in the order
        /// loops are read. It returns null when the edge id is unknown.
        /// </summary>
        private QIFFin GetFin(XmlElement coEdge, QIFLoop loop)
        {
            XmlElement edgeElement = QIFHelper.GetFirstChildElement(coEdge, "EdgeOriented");
            bool turned = false;
            if (edgeElement.Attributes["turned"] != null)
            {
                turned = edgeElement.Attributes["turned"].Value == "1";
            }

            int edgeId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(edgeElement, "Id").InnerText);
            XmlElement curve12Element = QIFHelper.GetFirstChildElement(coEdge, "Curve12");

            XmlElement parameterizationElement = null;

            if (curve12Element != null)
            {
                int parameterizationId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(curve12Element, "Id").InnerText);
                // A missing Curve12 child or an unknown id both leave parameterizationElement
                // null. The fin is still created in either case.
                curve12Dict.TryGetValue(parameterizationId, out parameterizationElement);
            }
            QIFEdge qifEdge = null;
            if (edgeDict.TryGetValue(edgeId, out qifEdge))
            {
                QIFFin qifFin = new QIFFin(qifEdge, turned, parameterizationElement, loop);
                qifEdge.AddFin(qifFin);
                return qifFin;
            }
            return null;
        }

        /// <summary>
        /// Builds a loop from its id and collects a fin for each CoEdge in document order. CoEdges
        /// whose edge is unknown are left out, so a loop can end up with fewer fins than the file
        /// lists.
        /// </summary>
        private QIFLoop GetLoop(XmlElement loopElement)
        {
            // The form text is matched to a LoopForm member name ignoring case. Text that matches
            // no member makes Enum.Parse throw, which aborts the rest of the loop set.
            LoopForm form = (LoopForm)Enum.Parse(typeof(LoopForm), loopElement.Attributes["form"].Value, true);

            QIFLoop loop = new QIFLoop(XmlConvert.ToInt32(loopElement.Attributes["id"].Value));

            XmlElement orderedelement = QIFHelper.GetFirstChildElement(loopElement, "CoEdges");
            foreach (XmlElement coEdge in QIFHelper.GetChildElements(orderedelement, "CoEdge"))
            {
                QIFFin fin = GetFin(coEdge, loop);
                if (fin != null)
                {
                    loop.Fins.Add(fin);
                }
            }
            return loop;
        }

        /// <summary>
        /// Reads every Loop into loopDict and then pairs fins across edges. The pairing has to wait
        /// until all loops are read, because an edge's second fin usually comes from a later loop.
        /// </summary>
        private void GetLoopSet(XmlElement loopSet)
        {
            if (loopSet == null) return;
            foreach (XmlElement loopElement in QIFHelper.GetChildElements(loopSet, "Loop"))
            {
                int id = XmlConvert.ToInt32(loopElement.Attributes["id"].Value);
                QIFLoop qifLoop = GetLoop(loopElement);
                if (qifLoop != null)
                {
                    loopDict.Add(id, qifLoop);
                }
            }

            // now fix the fins connectivity
            foreach (QIFEdge edge in edgeDict.Values)
            {
                // An edge with a single fin keeps no partner. Example: an edge used first by loop
                // A and then by loop B has fins [A, B], so A and B become partners of each other.
                // With three or more fins only the first and last are linked.
                if (edge.Fins.Count > 1)
                {
                    IForeignFin fin = CollectionHelper.GetFirstMember(edge.Fins);
                    IForeignFin finP = CollectionHelper.GetLastMember(edge.Fins);
                    fin.Partner = finP;
                    finP.Partner = fin;
                }
            }
        }
        #endregion
    }
}
