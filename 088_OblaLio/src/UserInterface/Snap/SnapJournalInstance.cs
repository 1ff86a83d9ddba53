/*
 * Records a snap for a journal and finds its target again during replay. SetSnapInstance copies
 * the snap's state and derives a pick point, a pick direction and either the face area or the edge
 * length; ToString writes these with the drag point and angle as one comma-separated record, and
 * Parse reads such a record back. GetSnapFace and GetSnapEdge cast a line from the pick point
 * along the pick direction through every body of a part and pick the hit whose area or length
 * matches the stored value. CheckSnapValues compares replayed drag values with the stored ones;
 * rendering does nothing and cloning or converting throws.
 */
using System;
using System.Globalization;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Scripting;
using static System.Double;





namespace OblaLio.UserInterface.Snap
{
    //! [SnapJournalInstance]
    /// <summary>
    /// This is a snap instance for computation only.  It is intended to be used for computing
    /// and validating the snap instance.  It should never be rendered, and when converted to 
    /// a string it saves relatively more bytes to be more feature rich with compatible and 
    /// incompatible format changes
    /// </summary>
    public class SnapJournalInstance : SnapInstanceWithSnapType
    {
        /// <summary>
        /// Written into every record by ToString; Parse reads acceptDeviation only when a record's
        /// version is above 1.
        /// </summary>
        private const int saveVersion = 2; // to write next
        private const string header = "//SnapJournalInstance";

        // The number of tokens in the string for versions 1 and 2.
        private const int numTokensVersion1 = 19;
        /// <summary>
        /// Version 1 counts the header, version, snap type, snap value, three snap-point, three
        /// pick-point and three pick-direction coordinates, length, area, three drag-point
        /// coordinates and drag angle, giving 19; version 2 appends acceptDeviation for 20.
        /// </summary>
        private const int numTokensVersion2 = 20;
        // Per the MSDN documentation, "R" should be used to round-trip double values, see: https://learn.microsoft.com/en-us/dotnet/standard/base-types/standard-numeric-format-strings#d-round-trip
        private const string doubleFormat = "R";

        /// <summary>
        /// Set only for edge instances, while area is set only for face instances backed by a live
        /// design face; otherwise each keeps -1 from the constructor or the parsed value.
        /// </summary>
        private double length;  //compute  
        private double area;    //compute
        /// <summary>
        /// Together with pickDirection this defines the line GetSnapFace and GetSnapEdge cast to
        /// find the target again.
        /// </summary>
        private Point3D pickPoint; //compute
        private Direction pickDirection;//compute

        /// <summary>
        /// Stored by SetSnapInstance even for a null instance, and compared later by
        /// CheckSnapValues.
        /// </summary>
        private Point3D dragPoint; // compute
        private double dragAngle;  //compute

        private bool acceptDeviation;

        /// <summary>
        /// Unset numeric values start at -1 and points at Origin, and ToString writes them out as
        /// they stand; pickDirection is not set here, and both lookups return null while it IsZero.
        /// </summary>
        public SnapJournalInstance()
            : base(SnapCategory.SnapNone)
        {
            SnapType = SnapType.None;
            SnapValue = -1;
            length = -1;
            area = -1;
            pickPoint = Point3D.Origin;
            HitDistance = -1;
            Candidate = null;
            SnapObject = null;
            dragPoint = Point3D.Origin;
            dragAngle = 0.0;
            acceptDeviation = false;
        }

        #region Set Object
        public bool IsFaceInstance()
        {
            return SnapType == SnapType.SnapEntity
                || SnapType == SnapType.SnapEdge
                || SnapType == SnapType.SnapFaceParallel
                || SnapType == SnapType.SnapFaceHorizontal
                || SnapType == SnapType.SnapBulletIcon
                ;
        }

        public bool IsEdgeInstance()
        {
            return SnapType == SnapType.SnapEntityLine
                    || SnapType == SnapType.SnapEntityPoint
                    ;
        }

        /// <summary>
        /// Always returns true. For a null instance only the drag values change and every other
        /// field keeps its current value.
        /// </summary>
        public bool SetSnapInstance(SnapInstance instance, Point3D dragPoint, double dragAngle)
        {
            this.dragPoint = dragPoint;
            this.dragAngle = dragAngle;
            if (instance == null)
            {
                return true;
            }

            // The snap type is copied only from typed instances; for others the current SnapType
            // stays and decides which branch below runs.
            if (instance is SnapInstanceWithSnapType)
                SnapType = ((SnapInstanceWithSnapType)instance).SnapType;
            SnapValue = instance.SnapValue;
            HitDistance = instance.HitDistance;
            Candidate = instance.Candidate;
            SnapObject = instance.SnapObject;
            TrySetSnapPoint(instance.SnapPoint);

            if (IsFaceInstance()) // face, axis, crv
            {
                // The face candidate comes from SnapObject or is built from the candidate's live
                // design face, but area is recorded only when such a live design face exists.
                var faceCandidate = instance.SnapObject as SnapFaceCandidate;
                if (instance.Candidate != null)
                {
                    var designface = instance.Candidate.Eval as INominalFace;
                    if (designface != null && !designface.IsDeleted)
                    {
                        if (faceCandidate == null)
                        {
                            faceCandidate = new SnapFaceCandidate(designface.ModelerFace);
                        }
                        //get detail
                        area = designface.ModelerFace.Area;
                    }
                }
                if (faceCandidate != null)
                {
                    pickPoint = faceCandidate.MidPoint;
                    // The line starts at the face midpoint and points against the normal, so it
                    // passes through the face at that point.
                    pickDirection = -faceCandidate.Normal;
                }
            }
            else if (IsEdgeInstance())
            {
                var edgeCandidate = instance.SnapObject as SnapEdgeCandidate;
                if (edgeCandidate == null)
                {
                    var designEdge = instance.Candidate.Eval as INominalEdge;
                    if (designEdge != null && !designEdge.IsDeleted)
                    {
                        edgeCandidate = new SnapEdgeCandidate(designEdge.ModelerEdge, false);
                    }
                }
                if (edgeCandidate != null)
                {
                    var curve = edgeCandidate.TrimmedCurve;
                    length = curve.Length;
                    // the edge snap myght return a face snap instance for components
                    ICurveEvaluation eval = curve.ProjectPoint(SnapPoint);
                    pickPoint = eval.Point;
                    Direction tan = curve.ProjectPoint(pickPoint).Tangent;
                    pickDirection = -tan.ArbitraryPerpendicular;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns null unless this is a face type with a non-zero pick direction. Bodies are
        /// walked in order with a hit tolerance of 2 × LengthAccuracy, and the design face of the
        /// first hit face whose area equals the stored area under EqualAreas is returned.
        /// </summary>
        public INominalFace GetSnapFace(IPart rootPart)
        {
            if (!IsFaceInstance())
                return null;
            if (pickDirection.IsZero)
                return null;
            // we search for the face using the pick and the area
            var line = new Line(pickPoint, pickDirection);
            foreach (var body in rootPart.WalkAllBodies)
            {
                var bodyForm = body.Form;
                var results = bodyForm.Body.SelectGeometry(line, null, 2.0 * Accuracy.LengthAccuracy, false);
                foreach (var result in results)
                {
                    var face = result.Target as IFace;
                    if (face != null && Accuracy.EqualAreas(face.Area, area))
                        return bodyForm.GetDesignFace(face);
                }
            }
            return null;
        }

        /// <summary>
        /// Same search as GetSnapFace, but matching hit edges by length with EqualLengths and
        /// returning the design edge.
        /// </summary>
        public INominalEdge GetSnapEdge(IPart rootPart)
        {
            if (!IsEdgeInstance())
                return null;
            if (pickDirection.IsZero)
                return null;
            // we search for the edge using the pick and the length
            var line = new Line(pickPoint, pickDirection);
            foreach (var body in rootPart.WalkAllBodies)
            {
                var bodyForm = body.Form;
                var results = bodyForm.Body.SelectGeometry(line, null, 2.0 * Accuracy.LengthAccuracy, false);
                foreach (var result in results)
                {
                    var edge = result.Target as IEdge;
                    if (edge != null && Accuracy.EqualLengths(edge.Length, length))
                    {
                        return bodyForm.GetDesignEdge(edge);
                    }
                }
            }
            return null;
        }
        #endregion
        #region Parse
        /// <summary>
        /// Parses a double from a string using standard parsing rules.
        /// </summary>
        private static double ParseDouble(string[] tokens, ref int index)
        {
            return Double.Parse(tokens[index++], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Parses a point of double values from a string using standard parsing rules.
        /// </summary>
        private static Point3D ParsePoint3D(string[] tokens, ref int index)
        {
            // C# evaluates arguments left to right, so X, Y and Z take three consecutive tokens
            // and index ends three past where it began.
            return new Point3D(ParseDouble(tokens, ref index), ParseDouble(tokens, ref index), ParseDouble(tokens, ref index));
        }

        /// <summary>
        /// Parses a direction of double values from a string using standard parsing rules.
        /// </summary>
        private static Direction ParseDirection(string[] tokens, ref int index)
        {
            return new Direction(ParseDouble(tokens, ref index), ParseDouble(tokens, ref index), ParseDouble(tokens, ref index));
        }

        /// <summary>
        /// Reads a record in the layout ToString writes. It returns false only when the header is
        /// missing; a bad number or too few tokens makes int.Parse, Double.Parse or the array index
        /// throw instead.
        /// </summary>
        public bool Parse(string journalSnapString)
        {
            if (!journalSnapString.StartsWith(header))
                return false;
            var tokens = journalSnapString.Split(',');
            // Token 0 is the header itself, so reading starts at 1.
            int index = 1;
            // The version is read first because it decides whether a trailing acceptDeviation
            // token follows.
            int version = int.Parse(tokens[index++]);
            SnapType = (SnapType)int.Parse(tokens[index++]);
            SnapValue = ParseDouble(tokens, ref index);
            TrySetSnapPoint(ParsePoint3D(tokens, ref index));
            pickPoint = ParsePoint3D(tokens, ref index);
            pickDirection = ParseDirection(tokens, ref index);
            length = ParseDouble(tokens, ref index);
            area = ParseDouble(tokens, ref index);
            dragPoint = ParsePoint3D(tokens, ref index);
            dragAngle = ParseDouble(tokens, ref index);
            if (version > 1)
                acceptDeviation = Boolean.Parse(tokens[index++]);
            return true;
        }
        #endregion
        #region public method


        /// <summary>
        /// InvariantCulture keeps '.' as the decimal separator, so commas appear only as field
        /// separators.
        /// </summary>
        private static string FormatPoint(Point3D point, string format)
        {
            return point.X.ToString(format, CultureInfo.InvariantCulture) + "," + point.Y.ToString(format, CultureInfo.InvariantCulture) + "," + point.Z.ToString(format, CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            // Field order must match Parse exactly. "R" makes each double parse back to the same
            // value, and acceptDeviation is written as True or False, which Boolean.Parse accepts.
            return header
                + "," + saveVersion.ToString() 
                + "," + ((int)SnapType).ToString()
                + "," + SnapValue.ToString(doubleFormat, CultureInfo.InvariantCulture)
                + "," + FormatPoint(SnapPoint, doubleFormat)
                + "," + FormatPoint(pickPoint, doubleFormat)
                + "," + pickDirection.X.ToString(doubleFormat, CultureInfo.InvariantCulture) + "," + pickDirection.Y.ToString(doubleFormat, CultureInfo.InvariantCulture) + "," + pickDirection.Z.ToString(doubleFormat, CultureInfo.InvariantCulture)
                + "," + length.ToString(doubleFormat, CultureInfo.InvariantCulture)
                + "," + area.ToString(doubleFormat, CultureInfo.InvariantCulture)
                + "," + FormatPoint(dragPoint, doubleFormat)
                + "," + dragAngle.ToString(doubleFormat, CultureInfo.InvariantCulture)
                + "," + acceptDeviation.ToString() 
                ;
        }
        #endregion
        /// <summary>
        /// Journal instances draw nothing.
        /// </summary>
        public override void Render(IGraphics render, RenderMode renderMode)
        {
            
        }

        /// <summary>
        /// Cloning and the context or window conversions all throw NotSupportedException.
        /// </summary>
        public override SnapInstance Clone()
        {
            throw new NotSupportedException();
        }

        public double DragAngle { get { return dragAngle; } }
        public Point3D DragPoint { get { return dragPoint; } }

        public bool AcceptChange { get { return acceptDeviation; } }

        /// <summary>
        /// Compares the round-trip strings, so values must agree exactly at that precision. Both
        /// checks always run, and false is returned if either differs; for example, stored angle
        /// 0.5 against 0.5000000001 gives different strings and returns false.
        /// </summary>
        public bool CheckSnapValues(Point3D dragPoint, double dragAngle)
        {
            bool retVal = true;
            if (DragPoint.ToString(doubleFormat) != dragPoint.ToString(doubleFormat))
            {
                retVal = false;
            }
            if (DragAngle.ToString(doubleFormat) != dragAngle.ToString(doubleFormat))
            {
                retVal = false;
            }
            return retVal;
        }
        public override SnapInstance ConvertToContext(IInteractionContext context)
        {
            throw new NotSupportedException();
        }

        public override SnapInstance ConvertToWindow(IInteractionContext context)
        {
            throw new NotSupportedException();
        }

        public override string Name
        {
            get { return string.Empty; }
        }
    }
    //! [SnapJournalInstance]
}
