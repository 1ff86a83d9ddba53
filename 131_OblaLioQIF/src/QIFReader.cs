/*
 * Turns QIF XML geometry into modeler objects, with every length scaled to meters through
 * UnitScale, which reads the unit field. Point sets and transforms are parsed at once into
 * dictionaries keyed by each element's integer "id" attribute. 2D curves are only stored as raw
 * XML at first, because GetCurve12 needs the surface they lie on to pick its parameter scaling. 3D
 * curves are built directly. Both curve families dispatch on which "…Core" child element is
 * present, and aggregates recurse back into that dispatch. The dictionaries are per-instance state
 * shared by all calls of one reader.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Pmi;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using OblaLio.Modeler;

namespace OblaLio.QIF
{
	public partial class QIFReader
	{
		/// <summary>
		/// Path handed to the constructor; nothing in these methods reads it.
		/// </summary>
		private string fileName;
		/// <summary>
		/// Constructor flag; none of the methods here branch on it.
		/// </summary>
		private bool bImportPmiData;

		/// <summary>
		/// Points from GetPointSet, already scaled to meters; a repeated id makes Dictionary.Add
		/// throw.
		/// </summary>
		private IDictionary<int, OblaLio.Geometry.Point3D> pointDict = new Dictionary<int, OblaLio.Geometry.Point3D>();

		/// <summary>
		/// One matrix per Transform id; an empty Transform element maps to Matrix.Identity.
		/// </summary>
		private IDictionary<int, Matrix> transformDict = new Dictionary<int, Matrix>();

		/// <summary>
		/// Unparsed 2D curve elements; they are built later with GetCurve12 once the owning surface
		/// is known.
		/// </summary>
		private IDictionary<int, XmlElement> curve12Dict = new Dictionary<int, XmlElement>();

		/// <summary>
		/// Built 3D curves keyed by id.
		/// </summary>
		private IDictionary<int, ITrimmedCurve> curve13Dict = new Dictionary<int, ITrimmedCurve>();

		/// <summary>
		/// Each surface is paired with a bool.
		/// </summary>
		private IDictionary<int, Pair<ISurface, bool>> surfaceDict = new Dictionary<int, Pair<ISurface, bool>>();

		/// <summary>
		/// Vertex, edge, loop, face, shell and body maps are keyed by XML id, like the geometry
		/// maps above.
		/// </summary>
		private IDictionary<int, QIFVertex> vertexDict = new Dictionary<int, QIFVertex>();

		private IDictionary<int, QIFEdge> edgeDict = new Dictionary<int, QIFEdge>();

		private IDictionary<int, QIFLoop> loopDict = new Dictionary<int, QIFLoop>();

		private IDictionary<int, QIFFace> faceDict = new Dictionary<int, QIFFace>();

		private IDictionary<int, QIFShell> shellDict = new Dictionary<int, QIFShell>();

		private IDictionary<int, OblaLio.Modeler.ISolidBody> bodyDict = new Dictionary<int, OblaLio.Modeler.ISolidBody>();

		/// <summary>
		/// Maps a part id to a string.
		/// </summary>
		private IDictionary<int, string> alreadyTranslatedPartDict = new Dictionary<int, string>();

		//part id to part xml element
		private IDictionary<int, XmlElement> partDict = new Dictionary<int, XmlElement>();

		// expanded entity id to assembly xml element
		private IDictionary<int, XmlElement> assemblyDict = new Dictionary<int, XmlElement>();

		//expanded entity id
		private IDictionary<int, QIFComponent> componentDict = new Dictionary<int, QIFComponent>();

		//datum target definition dictionary
		private IDictionary<int, DatumTargetDefinitionBaseType> datumTargetDict = new Dictionary<int, DatumTargetDefinitionBaseType>();

		//dictionary from ID to DatumDefintion
		private IDictionary<int, DatumDefinition> datumDefinitionDict = new Dictionary<int, DatumDefinition>();

		//datum reference frame dictionary
		private IDictionary<int, DatumReferenceFrame> datumReferenceFrameDict = new Dictionary<int, DatumReferenceFrame>();

		//feature data dictionary
		private IDictionary<int, IList<int>> featureNominal2EntityIds = new Dictionary<int, IList<int>>();

		//pmi entities
		private IList<int> pmiEntityIds = new List<int>();

		//GD&T frame defintion dictionary
		private IDictionary<int, GeometricCharacteristicDefinitionBaseType> gdtDefinitionDict = new Dictionary<int, GeometricCharacteristicDefinitionBaseType>();

		//GD&T frame nominal dictionary
		private IDictionary<int, GeometricCharacteristicNominalBaseType> gdtNominalDict = new Dictionary<int, GeometricCharacteristicNominalBaseType>();

		//Dimensional characteristic defintion dictionary
		private IDictionary<int, DimensionalCharacteristicDefinitionBaseType> dimDefinitionDict = new Dictionary<int, DimensionalCharacteristicDefinitionBaseType>();

		//Dimensional characteristic nominal dictionary
		private IDictionary<int, DimensionalCharacteristicNominalBaseType> dimNominalDict = new Dictionary<int, DimensionalCharacteristicNominalBaseType>();

		//note dictionary
		private IDictionary<int, NoteType> noteDict = new Dictionary<int, NoteType>();

		//fontdictionary
		private IDictionary<int, Font> fontDict = new Dictionary<int, Font>();

		//pmidisplay dictionary
		private IDictionary<int, PMIDisplay> pmiDisplayDict = new Dictionary<int, PMIDisplay>();

		//part data dictionary
		private IDictionary<int, int> dataDict = new Dictionary<int, int>();

		/// <summary>
		/// Highest id handed out so far; GetNextId increments it before returning.
		/// </summary>
		private int idMax;
		
		/// <summary>
		/// Source length unit; every UnitScale read depends on it, so it must be set before any
		/// geometry is parsed.
		/// </summary>
		private OblaLio.Pmi.Unit unit;

		/// <summary>
		/// Only stores its arguments; no parsing happens here.
		/// </summary>
		public QIFReader(string fileName, bool bImportPmiData)
		{
			this.fileName = fileName;
			this.bImportPmiData = bImportPmiData;
		}

		/// <summary>
		/// Pre-increment, so with idMax at 5 the call stores and returns 6, and ids never repeat
		/// within one reader.
		/// </summary>
		private int GetNextId()
		{
			return ++idMax;
		}
	}

	public partial class QIFReader
	{
		/// <summary>
		/// helper functions helping to convert and get some data
		/// </summary>
		///
		public double UnitScale
		{
			// Returns meters per source unit; each coordinate read is multiplied by it.
			get
			{
				// Unit.None and any unlisted unit fall through to 1, leaving values unscaled.
				double scale = 1.0;
				if (unit == OblaLio.Pmi.Unit.Millimeter)
				{
					// Example: a millimeter point "10 20 30" becomes (0.01, 0.02, 0.03).
					scale = 0.001;
				}

				else if (unit == OblaLio.Pmi.Unit.Centimeter)
				{
					scale = 0.01;
				}
				else if (unit == OblaLio.Pmi.Unit.Meter)
				{
					scale = 1;
				}
				else if (unit == OblaLio.Pmi.Unit.Foot)
				{
					// Meters per foot.
					scale = 0.30479999999999996;
				}
				else if (unit == OblaLio.Pmi.Unit.Inch)
				{
					scale = 0.0254 / 1;
				}
				else
				{
					scale = 1;
				}
				return scale;
			}
		}

		/// <summary>
		/// Maps a QIF unit name to the Unit enum, ignoring case, so "mm" and "MM" both give
		/// Millimeter.
		/// </summary>
		private Unit ConvertToUnit(string importUnits)
		{
			Unit xmlUnit = Unit.None;
			// Null, empty or unrecognised text leaves Unit.None, which UnitScale treats as a
			// factor of 1.
			if (!string.IsNullOrEmpty(importUnits))
			{
				if (string.Compare(importUnits, "MM", true) == 0)
				{
					xmlUnit = Unit.Millimeter;
				}
				else if (string.Compare(importUnits, "CM", true) == 0)
				{
					xmlUnit = Unit.Centimeter;
				}
				else if (string.Compare(importUnits, "M", true) == 0)
				{
					xmlUnit = Unit.Meter;
				}
				else if (string.Compare(importUnits, "FEET", true) == 0)
				{
					xmlUnit = Unit.Foot;
				}
				else if (string.Compare(importUnits, "INCHES", true) == 0)
				{
					xmlUnit = Unit.Inch;
				}
			}
			return xmlUnit;
		}

		/// <summary>
		/// Reads one Point element's XYZ child, scales it by UnitScale and stores it under its id.
		/// </summary>
		private void GetPoint(XmlElement point)
		{
			int id = XmlConvert.ToInt32(point.Attributes["id"].Value);

			Point3D pt = QIFHelper.GetPoint3D(QIFHelper.GetFirstChildElement(point, "XYZ"), UnitScale);

			// Add rather than the indexer, so a duplicate id throws instead of overwriting.
			pointDict.Add(id, pt);
		}

		/// <summary>
		/// A missing set (null) is skipped silently; otherwise each Point child is stored through
		/// GetPoint.
		/// </summary>
		private void GetPointSet(XmlElement pointSet)
		{
			if (pointSet == null) return;

			IList<XmlElement> points = QIFHelper.GetChildElements(pointSet, "Point");

			foreach (XmlElement point in points)
			{
				GetPoint(point);
			}
		}


		/// <summary>
		/// Builds a placement matrix from an optional Rotation (X, Y, Z directions) and an Origin,
		/// and stores it by id.
		/// </summary>
		private void GetTransform(XmlNode transformNode)
		{
			int id = XmlConvert.ToInt32(transformNode.Attributes["id"].Value);
			// A Transform with no child nodes counts as no movement at all.
			if (transformNode.ChildNodes.Count == 0)
			{
				transformDict.Add(id, Matrix.Identity); return;
			}

			Direction? XDirection = null, YDirection = null, ZDirection = null;
			Vector? origin = null;
			foreach (XmlNode child in transformNode.ChildNodes)
			{
				if (child.Name == "Rotation")
				{
					foreach (XmlNode rotationChild in child.ChildNodes)
					{
						if (rotationChild.Name == "XDirection") XDirection = QIFHelper.GetDirection(rotationChild);
						if (rotationChild.Name == "YDirection") YDirection = QIFHelper.GetDirection(rotationChild);
						if (rotationChild.Name == "ZDirection") ZDirection = QIFHelper.GetDirection(rotationChild);
					}
				}
				else if (child.Name == "Origin")
				{
					// Only the origin is unit-scaled; the directions stay unit vectors.
					origin = QIFHelper.GetVector(child, UnitScale);
				}
			}

			// Translation first, then right-multiplied by the rotation.
			Matrix transform = Matrix.CreateTranslation(origin.Value);
			// The rotation is applied only when all three directions were read, although only X
			// and Y are passed to CreateRotation.
			if (XDirection.HasValue && YDirection.HasValue && ZDirection.HasValue) transform *= Matrix.CreateRotation(XDirection.Value, YDirection.Value);

			transformDict.Add(id, transform);
		}

		/// <summary>
		/// A null element is skipped; otherwise each Transform child goes through GetTransform.
		/// </summary>
		private void GetTransforms(XmlElement transforms)
		{
			if (transforms == null) return;

			IList<XmlElement> transformList = QIFHelper.GetChildElements(transforms, "Transform");

			foreach (XmlElement transform in transformList)
			{
				GetTransform(transform);
			}
		}

		/// <summary>
		/// Builds a straight segment in parameter space from the start and end points, with scaleX
		/// and scaleY applied per axis.
		/// </summary>
		private ITrimmedCurve GetSegment12(XmlElement segment12, double scaleX, double scaleY)
		{
			XmlElement segment12Core = QIFHelper.GetFirstChildElement(segment12, "Segment12Core");
            QIFHelper.GetDomain(segment12Core.Attributes["domain"]);
			Point3D start = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(segment12Core, "StartPoint"), scaleX, scaleY);
			Point3D end = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(segment12Core, "EndPoint"), scaleX, scaleY);
			return new LineSegment(start, end);
		}

		/// <summary>
		/// Points are a flat list of u,v pairs; if both a text Points and a PointsBinary child
		/// exist, the binary values win because they are read second.
		/// </summary>
		private ITrimmedCurve GetPolyline12(XmlElement polyline12, double scaleX, double scaleY)
		{
			XmlElement polyline12Core = QIFHelper.GetFirstChildElement(polyline12, "Polyline12Core");
			Interval? interval = QIFHelper.GetDomain(polyline12Core.Attributes["domain"]);
			IList<double> points = new List<double>();

			XmlElement pointsChild = QIFHelper.GetFirstChildElement(polyline12Core, "Points");
			if (pointsChild != null)
			{
				int count = XmlConvert.ToInt32(pointsChild.Attributes["N"].Value);
				points = QIFHelper.ConvertToDoubles(pointsChild.InnerText);
			}

			XmlElement pointsBinaryChild = QIFHelper.GetFirstChildElement(polyline12Core, "PointsBinary");
			if (pointsBinaryChild != null)
			{
				int count = XmlConvert.ToInt32(pointsBinaryChild.Attributes["N"].Value);
				points = QIFHelper.GetDoubles(pointsBinaryChild);
			}

			CompositeCurve compositeCurve = new CompositeCurve();
			// Joins consecutive pairs. Example: six values (three points) give i = 0 and 2, so two
			// segments, (p0,p1) then (p1,p2), with z fixed at 0.
			for (int i = 0; i < points.Count - 2; i += 2)
			{
				Point3D start = new Point3D(points[i] * scaleX, points[i + 1] * scaleY, 0);
				Point3D end = new Point3D(points[i + 2] * scaleX, points[i + 3] * scaleY, 0);
				LineSegment line = new LineSegment(start, end);
				compositeCurve.Add(line);
			}
			return TrimmedCurve.Create(compositeCurve);
		}

		/// <summary>
		/// Rebuilds a circular arc in the XY parameter plane; the radius always uses UnitScale
		/// rather than scaleX or scaleY.
		/// </summary>
		private ITrimmedCurve GetArcCircular12(XmlElement arcCircular12, double scaleX, double scaleY)
		{
			XmlElement arcCircular12Core = QIFHelper.GetFirstChildElement(arcCircular12, "ArcCircular12Core");
			Interval interval = QIFHelper.GetDomain(arcCircular12Core.Attributes["domain"]);
			double radius = XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(arcCircular12Core, "Radius").InnerText) * UnitScale;
			Point3D center = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(arcCircular12Core, "Center"), scaleX, scaleY);
			Direction dirBeg = QIFHelper.GetDirection2D(QIFHelper.GetFirstChildElement(arcCircular12Core, "DirBeg"), scaleX, scaleY);
			// Z × DirBeg gives the in-plane direction 90° ahead of DirBeg, so the angles from the
			// domain sweep counterclockwise about Z.
			Direction dirNormal = Direction.Cross(Direction.DirZ, dirBeg);

			// Example: center at origin, radius 2, DirBeg along X, domain 0 to π/2: start is
			// (2,0,0) and end is (0,2,0).
			Point3D start = center + radius * Math.Cos(interval.Start) * dirBeg + radius * Math.Sin(interval.Start) * dirNormal;
			Point3D end = center + radius * Math.Cos(interval.End) * dirBeg + radius * Math.Sin(interval.End) * dirNormal;
			return new Arc(center, start, end, Direction.DirZ);
		}

		/// <summary>
		/// Reads the form, the domain, the A and B semi-axes, the center and DirBeg for a conic arc
		/// in parameter space.
		/// </summary>
		private ITrimmedCurve GetArcConic12(XmlElement arcConic12, double scaleX, double scaleY)
		{
			XmlElement arcConic12Core = QIFHelper.GetFirstChildElement(arcConic12, "ArcConic12Core");
			ArcConicForm form = (ArcConicForm)Enum.Parse(typeof(ArcConicForm), arcConic12Core.Attributes["form"].Value, true);
			Interval interval = QIFHelper.GetDomain(arcConic12Core.Attributes["domain"]);
			double a = XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(arcConic12Core, "A").InnerText) * UnitScale;
			double b = XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(arcConic12Core, "B").InnerText) * UnitScale;
			Point3D center = QIFHelper.GetPoint2D(QIFHelper.GetFirstChildElement(arcConic12Core, "Center"), scaleX, scaleY);
			Direction dirBeg = QIFHelper.GetDirection2D(QIFHelper.GetFirstChildElement(arcConic12Core, "DirBeg"), scaleX, scaleY);
			Direction dirNormal = Direction.Cross(Direction.DirZ, dirBeg);

			// The ELLIPSE form becomes an ellipse with axes along DirBeg and its in-plane normal,
			// trimmed to the domain interval.
			if (form == ArcConicForm.ELLIPSE)
			{
				return TrimmedCurve.Create(new Ellipse(center, dirBeg, dirNormal, a, b), interval);
			}
			else
			{
				throw new NotImplementedException("Not implemented");
			}
		}

		/// <summary>
		/// Collects the degree, knots, 2D control points and optional weights, and hands them to
		/// the modeler's B-spline builder.
		/// </summary>
		private ITrimmedCurve GetNurbs12(XmlElement nurbs12, double scaleX, double scaleY)
		{
			XmlElement nurbs12Core = QIFHelper.GetFirstChildElement(nurbs12, "Nurbs12Core");
            QIFHelper.GetDomain(nurbs12Core.Attributes["domain"]);

			int degree = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(nurbs12Core, "Order").InnerText);

			XmlElement knots = QIFHelper.GetFirstChildElement(nurbs12Core, "Knots");
			int count = XmlConvert.ToInt32(knots.Attributes["N"].Value);
			IList<double> knotPoints = QIFHelper.ConvertToDoubles(knots.InnerText);

			IList<double> controlPoints = new List<double>();
			int controlPointCount = 0;
			XmlElement cps = QIFHelper.GetFirstChildElement(nurbs12Core, "CPs");
			if (cps != null)
			{
				controlPointCount = XmlConvert.ToInt32(cps.Attributes["N"].Value);
				controlPoints = QIFHelper.ConvertToDoubles(cps.InnerText);
			}

			// If both CPs and CPsBinary exist, the binary child sets both the count and the
			// values, because it is read last.
			XmlElement cpsBinary = QIFHelper.GetFirstChildElement(nurbs12Core, "CPsBinary");
			if (cpsBinary != null)
			{
				controlPointCount = XmlConvert.ToInt32(cpsBinary.Attributes["N"].Value);
				controlPoints = QIFHelper.GetDoubles(cpsBinary);
			}

			IList<double> nurbControlPoints = new List<double>();
			// Pads each u,v control point to 3D with z = 0. Example: pairs (1,2),(3,4) become
			// 1,2,0,3,4,0 before scaling.
			for (int i = 0; i < controlPoints.Count; i += 2)
			{
				nurbControlPoints.Add(controlPoints[i] * scaleX);
				nurbControlPoints.Add(controlPoints[i + 1] * scaleY);
				nurbControlPoints.Add(0.0);
			}

			// When there is no Weights child, null is passed on to the modeler.
			IList<double> weights = null; ;
			XmlElement weightsChild = QIFHelper.GetFirstChildElement(nurbs12Core, "Weights");
			if (weightsChild != null)
			{
				int weightsCount = XmlConvert.ToInt32(weightsChild.Attributes["N"].Value);
				weights = QIFHelper.ConvertToDoubles(weightsChild.InnerText);
			}

			// Tolerance handed to CreateTrimmedBSplineCurve along with Accuracy.LengthAccuracy.
			double maxError = 1e-10;

			return DefaultModeler.Modeler.CreateTrimmedBSplineCurve(degree, controlPointCount, knotPoints, nurbControlPoints, weights, Accuracy.LengthAccuracy, maxError);
		}

		/// <summary>
		/// Chains the SubCurve elements into one composite curve, each parsed against the same
		/// surface so they share its scaling.
		/// </summary>
		private ITrimmedCurve GetAggregate12(XmlElement aggregate12, ISurface surface)
		{
			XmlElement aggregate12Core = QIFHelper.GetFirstChildElement(aggregate12, "Aggregate12Core");
            QIFHelper.GetDomain(aggregate12Core.Attributes["domain"]);
			XmlElement subCurves = QIFHelper.GetFirstChildElement(aggregate12Core, "SubCurves");
			CompositeCurve compositeCurve = new CompositeCurve();
			foreach (XmlElement subCurve in QIFHelper.GetChildElements(subCurves, "SubCurve"))
			{
				bool isTurned = false;
				// A sub curve counts as turned only when the attribute text is exactly "1".
				if (subCurve.Attributes["turned"] != null)
				{
					isTurned = subCurve.Attributes["turned"].Value == "1";
				}

				ITrimmedCurve curve = GetCurve12(subCurve, surface);
				// One sub curve that yields no curve makes the whole aggregate null, rather than a
				// curve with a gap.
				if (curve == null) return null;

				// Reversal makes a turned piece run end to start, so it joins its neighbours head
				// to tail.
				if (isTurned) curve = TrimmedCurve.ReverseTrimmedCurve(curve);

				compositeCurve.Add(curve);
			}
			return TrimmedCurve.Create(compositeCurve);
		}


		/// <summary>
		/// Picks parameter scaling from the surface type, then dispatches on which Core child
		/// element the curve element contains.
		/// </summary>
		private ITrimmedCurve GetCurve12(XmlElement curve12, ISurface surface)
		{
			// Surface types not tested below keep a factor of 1 on both axes.
			double xScale = 1, yScale = 1;

			//flat planar
			if (surface.SurfaceType == SurfaceType.Plane || surface.SurfaceType == SurfaceType.ExtrudedPlane)
			{
				// On planes both parameters are scaled by the unit.
				xScale = UnitScale; yScale = UnitScale;
			}
			//curved plana 
			else if (surface.SurfaceType == SurfaceType.Cylinder || surface.SurfaceType == SurfaceType.Cone || surface.SurfaceType == SurfaceType.Sphere)
			{
				// On cylinder, cone and sphere surfaces the parameter coordinates are left as
				// read.
				xScale = yScale = 1;
			}

			//BSpline
			else if (surface.SurfaceType == SurfaceType.BSpline)
			{
				xScale = yScale = UnitScale;
			}

			ITrimmedCurve curve = null;
			// The branches are tested in order, and only the first matching Core element is used;
			// when none matches, the result stays null.
			if (QIFHelper.GetFirstChildElement(curve12, "Segment12Core") != null)
			{
				curve = GetSegment12(curve12, xScale, yScale);
			}
			else if (QIFHelper.GetFirstChildElement(curve12, "Polyline12Core") != null)
			{
				curve = GetPolyline12(curve12, xScale, yScale);
			}
			else if (QIFHelper.GetFirstChildElement(curve12, "ArcCircular12Core") != null)
			{
				curve = GetArcCircular12(curve12, xScale, yScale);
			}
			else if (QIFHelper.GetFirstChildElement(curve12, "ArcConic12Core") != null)
			{
				curve = GetArcConic12(curve12, xScale, yScale);
			}
			else if (QIFHelper.GetFirstChildElement(curve12, "Spline12Core") != null)
			{
			}
			else if (QIFHelper.GetFirstChildElement(curve12, "Nurbs12Core") != null)
			{
				curve = GetNurbs12(curve12, xScale, yScale);
			}
			else if (QIFHelper.GetFirstChildElement(curve12, "Aggregate12Core") != null)
			{
				curve = GetAggregate12(curve12, surface);
			}

			int id = XmlConvert.ToInt32(curve12.Attributes["id"].Value);

			return curve;
		}

		/// <summary>
		/// Stores every element child under its id without parsing it; text and comment nodes are
		/// passed over.
		/// </summary>
		private void GetCurve12Set(XmlElement curve12Set)
		{
			if (curve12Set == null) return;

			foreach (XmlNode child in curve12Set.ChildNodes)
			{
				if (child.NodeType == XmlNodeType.Element)
				{
					XmlElement curve = child as XmlElement;
					int id = XmlConvert.ToInt32(curve.Attributes["id"].Value);
					// Duplicate ids throw here, as Dictionary.Add does.
					curve12Dict.Add(id, curve);
				}
			}
		}
	}

	public partial class QIFReader
	{

		/// <summary>
		/// Both end points are read in 3D and scaled by UnitScale.
		/// </summary>
		private ITrimmedCurve GetSegment13(XmlElement segment13)
		{
			XmlElement segment13Core = QIFHelper.GetFirstChildElement(segment13, "Segment13Core");

			Point3D start = QIFHelper.GetPoint3D(QIFHelper.GetFirstChildElement(segment13Core, "StartPoint"), UnitScale);
			Point3D end = QIFHelper.GetPoint3D(QIFHelper.GetFirstChildElement(segment13Core, "EndPoint"), UnitScale);
			return new LineSegment(start, end);
		}

		/// <summary>
		/// Same layout as GetPolyline12, but with x,y,z triples and UnitScale on all three axes;
		/// PointsBinary again wins over Points.
		/// </summary>
		private ITrimmedCurve GetPolyline13(XmlElement polyline13)
		{
			XmlElement polyline13Core = QIFHelper.GetFirstChildElement(polyline13, "Polyline13Core");
			Interval? interval = QIFHelper.GetDomain(polyline13Core.Attributes["domain"]);
			IList<double> points = new List<double>();

			XmlElement pointsChild = QIFHelper.GetFirstChildElement(polyline13Core, "Points");
			if (pointsChild != null)
			{
				int count = XmlConvert.ToInt32(pointsChild.Attributes["N"].Value);
				points = QIFHelper.ConvertToDoubles(pointsChild.InnerText);
			}

			XmlElement pointsBinaryChild = QIFHelper.GetFirstChildElement(polyline13Core, "PointsBinary");
			if (pointsBinaryChild != null)
			{
				int count = XmlConvert.ToInt32(pointsBinaryChild.Attributes["N"].Value);
				points = QIFHelper.GetDoubles(pointsBinaryChild);
			}

			CompositeCurve compositeCurve = new CompositeCurve();
			// Example: nine values (three points) give i = 0 and 3, so two segments, p0→p1 and
			// p1→p2.
			for (int i = 0; i < points.Count - 3; i += 3)
			{
				Point3D start = new Point3D(points[i], points[i + 1], points[i + 2]);
				Point3D end = new Point3D(points[i + 3], points[i + 4], points[i + 5]);
				LineSegment line = new LineSegment(start * UnitScale, end * UnitScale);
				compositeCurve.Add(line);
			}
			return TrimmedCurve.Create(compositeCurve);
		}

		/// <summary>
		/// Rebuilds a 3D circular arc from the center, the radius, DirBeg and the plane Normal; the
		/// end points come from the domain angles.
		/// </summary>
		private ITrimmedCurve GetArcCircular13(XmlElement arcCircular13)
		{
			XmlElement arcCircular13Core = QIFHelper.GetFirstChildElement(arcCircular13, "ArcCircular13Core");
			Interval interval = QIFHelper.GetDomain(arcCircular13Core.Attributes["domain"]);
			double radius = XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(arcCircular13Core, "Radius").InnerText) * UnitScale;
			Point3D center = QIFHelper.GetPoint3D(QIFHelper.GetFirstChildElement(arcCircular13Core, "Center"), UnitScale);
			Direction dirBeg = QIFHelper.GetDirection(QIFHelper.GetFirstChildElement(arcCircular13Core, "DirBeg"));
			Direction normal = QIFHelper.GetDirection(QIFHelper.GetFirstChildElement(arcCircular13Core, "Normal"));
			// Normal × DirBeg gives the in-plane direction that is a quarter turn ahead of DirBeg.
			Direction dirNormal = Direction.Cross(normal, dirBeg);

			Point3D start = center + radius * Math.Cos(interval.Start) * dirBeg + radius * Math.Sin(interval.Start) * dirNormal;
			Point3D end = center + radius * Math.Cos(interval.End) * dirBeg + radius * Math.Sin(interval.End) * dirNormal;
			// A span of 2π or more, by angle tolerance, yields a full circle trimmed to the
			// domain, since a start-to-end arc would collapse when the two points coincide.
			if (Accuracy.CompareAngle(interval.Span, 2 * Math.PI) >= 0)
			{
				return TrimmedCurve.Create(new Circle(center, dirBeg, dirNormal, radius), interval);
			}
			else
			{
				// A partial span is built from center, start and end, turning about the file's
				// normal.
				return new Arc(center, start, end, normal);
			}
		}

		/// <summary>
		/// Same as GetArcConic12 in 3D, with the normal taken from the Normal element instead of Z.
		/// </summary>
		private ITrimmedCurve GetArcConic13(XmlElement arcConic13)
		{
			XmlElement arcConic13Core = QIFHelper.GetFirstChildElement(arcConic13, "ArcConic13Core");
			ArcConicForm form = (ArcConicForm)Enum.Parse(typeof(ArcConicForm), arcConic13Core.Attributes["form"].Value, true);
			Interval interval = QIFHelper.GetDomain(arcConic13Core.Attributes["domain"]);
			double a = XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(arcConic13Core, "A").InnerText) * UnitScale;
			double b = XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(arcConic13Core, "B").InnerText) * UnitScale;
			Point3D center = QIFHelper.GetPoint3D(QIFHelper.GetFirstChildElement(arcConic13Core, "Center"), UnitScale);
			Direction dirBeg = QIFHelper.GetDirection(QIFHelper.GetFirstChildElement(arcConic13Core, "DirBeg"));
			Direction normal = QIFHelper.GetDirection(QIFHelper.GetFirstChildElement(arcConic13Core, "Normal"));
			Direction dirNormal = Direction.Cross(normal, dirBeg);

			if (form == ArcConicForm.ELLIPSE)
			{
				return TrimmedCurve.Create(new Ellipse(center, dirBeg, dirNormal, a, b), interval);
			}
			else
			{
				throw new NotImplementedException("Not implemented");
			}
		}

		/// <summary>
		/// Same flow as GetNurbs12, except control points are already x,y,z triples and get
		/// UnitScale on every coordinate.
		/// </summary>
		private ITrimmedCurve GetNurbs13(XmlElement nurbs13)
		{
			XmlElement nurbs13Core = QIFHelper.GetFirstChildElement(nurbs13, "Nurbs13Core");
			Interval? interval = QIFHelper.GetDomain(nurbs13Core.Attributes["domain"]);
			int degree = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(nurbs13Core, "Order").InnerText);

			XmlElement knots = QIFHelper.GetFirstChildElement(nurbs13Core, "Knots");
			int count = XmlConvert.ToInt32(knots.Attributes["N"].Value);
			IList<double> knotPoints = QIFHelper.ConvertToDoubles(knots.InnerText);

			IList<double> controlPoints = new List<double>();
			int controlPointCount = 0;

			XmlElement cps = QIFHelper.GetFirstChildElement(nurbs13Core, "CPs");
			if (cps != null)
			{
				controlPointCount = XmlConvert.ToInt32(cps.Attributes["N"].Value);
				controlPoints = QIFHelper.ConvertToDoubles(cps.InnerText);
			}

			XmlElement cpsBinary = QIFHelper.GetFirstChildElement(nurbs13Core, "CPsBinary");
			if (cpsBinary != null)
			{
				controlPointCount = XmlConvert.ToInt32(cpsBinary.Attributes["N"].Value);
				controlPoints = QIFHelper.GetDoubles(cpsBinary);
			}

			IList<double> nurbControlPoints = new List<double>();
			// Every value is scaled alike. Example: in millimeters, 5,0,10 becomes 0.005,0,0.01.
			for (int i = 0; i < controlPoints.Count; i++)
			{
				nurbControlPoints.Add(controlPoints[i] * UnitScale);
			}

			IList<double> weights = null;
			XmlElement weightsChild = QIFHelper.GetFirstChildElement(nurbs13Core, "Weights");
			if (weightsChild != null)
			{
				int weightsCount = XmlConvert.ToInt32(weightsChild.Attributes["N"].Value);
				weights = QIFHelper.ConvertToDoubles(weightsChild.InnerText);
			}

			double maxError = 1e-10;
			return DefaultModeler.Modeler.CreateTrimmedBSplineCurve(degree, controlPointCount, knotPoints, nurbControlPoints, weights, Accuracy.LengthAccuracy, maxError);
		}

		/// <summary>
		/// Composite of SubCurve elements, each reversed when turned="1"; one unparsable piece
		/// makes the result null.
		/// </summary>
		private ITrimmedCurve GetAggregate13(XmlElement aggregate13)
		{
			XmlElement aggregate13Core = QIFHelper.GetFirstChildElement(aggregate13, "Aggregate13Core");
			Interval? interval = QIFHelper.GetDomain(aggregate13Core.Attributes["domain"]);
			XmlElement subCurves = QIFHelper.GetFirstChildElement(aggregate13Core, "SubCurves");
			CompositeCurve compositeCurve = new CompositeCurve();
			foreach (XmlElement subCurve in QIFHelper.GetChildElements(subCurves, "SubCurve"))
			{
				bool isTurned = false;
				if (subCurve.Attributes["turned"] != null)
				{
					isTurned = subCurve.Attributes["turned"].Value == "1";
				}

				ITrimmedCurve curve = GetCurve13(subCurve);

				if (curve == null) return null;
				if (isTurned) curve = TrimmedCurve.ReverseTrimmedCurve(curve);
				compositeCurve.Add(curve);
			}
			return TrimmedCurve.Create(compositeCurve);
		}

		/// <summary>
		/// Dispatches on the first Core child element found; none of the tested kinds present
		/// leaves the result null.
		/// </summary>
		private ITrimmedCurve GetCurve13(XmlElement curve13)
		{

			ITrimmedCurve curve = null;
			if (QIFHelper.GetFirstChildElement(curve13, "Segment13Core") != null)
			{
				curve = GetSegment13(curve13);
			}
			else if (QIFHelper.GetFirstChildElement(curve13, "Polyline13Core") != null)
			{
				curve = GetPolyline13(curve13);
			}
			else if (QIFHelper.GetFirstChildElement(curve13, "ArcCircular13Core") != null)
			{
				curve = GetArcCircular13(curve13);
			}
			else if (QIFHelper.GetFirstChildElement(curve13, "ArcConic13Core") != null)
			{
				curve = GetArcConic13(curve13);
			}
			else if (QIFHelper.GetFirstChildElement(curve13, "Spline13Core") != null)
			{
			}
			else if (QIFHelper.GetFirstChildElement(curve13, "Nurbs13Core") != null)
			{
				curve = GetNurbs13(curve13);
			}
			else if (QIFHelper.GetFirstChildElement(curve13, "Aggregate13Core") != null)
			{
				curve = GetAggregate13(curve13);
			}

			return curve;
		}
	}
}
