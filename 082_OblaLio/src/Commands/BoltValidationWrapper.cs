/*
 * Captures a bolt as a serializable set of comparable values and reports which of them differ from
 * another bolt's set. The IBolt constructor reads the bolt once: it escapes the names and the
 * size, stores the head and tail points, wraps the head and tail edge loops and the location faces
 * in nested wrappers with their counts, and copies the optional bolt properties. The
 * ValidationProperty-marked properties expose that state, with points shown as strings; HeadLoop
 * and TailLoop carry no such mark. Compare checks each value in turn and records every mismatch as
 * a Primary difference in one MatchResult.
 */
using System;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    [Serializable]
    public class BoltValidationWrapper : ValidationWrapper
    {
        string name;
        Point3D head;
        Point3D tail;
        EdgeNestedValidationWrapper[] headLoop;
        int headEdgeCount;
        EdgeNestedValidationWrapper[] tailLoop;
        int tailEdgeCount;
        FaceNestedValidationWrapper[] faceWrappers;
        int facesCount;
        bool isBlind;
        string sourcePartName;

        /// <summary>
        /// These property-derived values stay null when the bolt returns no properties.
        /// </summary>
        double? diameter;
        double? headDiameter;
        double? headHeight;
        string headShape;
        string grade;
        string size;

        [ValidationProperty]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [ValidationProperty]
        public string Head
        {
            // The point is exposed as text through ConvertToInvariantString, and the setter parses
            // that text back with the matching conversion, so a value read here can be written
            // back.
            get { return this.head.ConvertToInvariantString(); }
            set { head = value.ConvertFromInvariantStringTo<Point3D>(); }
        }

        [ValidationProperty]
        public string Tail
        {
            get { return this.tail.ConvertToInvariantString(); }
            set { tail = value.ConvertFromInvariantStringTo<Point3D>(); }
        }

        public EdgeNestedValidationWrapper[] HeadLoop
        {
            get { return headLoop; }
            set { headLoop = value; }
        }

        [ValidationProperty]
        public int HeadEdgeCount
        {
            get { return headEdgeCount; }
            set { headEdgeCount = value; }
        }

        public EdgeNestedValidationWrapper[] TailLoop
        {
            get { return tailLoop; }
            set { tailLoop = value; }
        }

        [ValidationProperty]
        public int TailEdgeCount
        {
            get { return tailEdgeCount; }
            set { tailEdgeCount = value; }
        }

        [ValidationProperty]
        public FaceNestedValidationWrapper[] Locations
        {
            get { return faceWrappers; }
            set { faceWrappers = value; }
        }

        [ValidationProperty]
        public int FacesCount
        {
            get { return facesCount; }
            set { facesCount = value; }
        }

        [ValidationProperty]
        public bool IsBlind
        {
            get { return isBlind; }
            set { isBlind = value; }
        }

        [ValidationProperty]
        public string SourcePartName
        {
            get { return sourcePartName; }
            set { sourcePartName = value; }
        }

        [ValidationProperty]
        public double? Diameter
        {
            get { return diameter; }
            set { diameter = value; }
        }

        [ValidationProperty]
        public double? HeadDiameter
        {
            get { return headDiameter; }
            set { headDiameter = value; }
        }

        [ValidationProperty]
        public double? HeadHeight
        {
            get { return headHeight; }
            set { headHeight = value; }
        }

        [ValidationProperty]
        public string HeadShape
        {
            get { return headShape; }
            set { headShape = value; }
        }

        [ValidationProperty]
        public string Grade
        {
            get { return grade; }
            set { grade = value; }
        }

        [ValidationProperty]
        public string Size
        {
            get { return size; }
            set { size = value; }
        }

        /// <summary>
        /// Creates an empty wrapper whose fields keep their defaults until the setters fill them.
        /// </summary>
        public BoltValidationWrapper() { }

        public BoltValidationWrapper(IBolt bolt) : base(bolt)
        {
            name = ValidationHelper.EscapeForValidation(CaptionHelper.GetName(bolt, true));
            head = bolt.Head;
            tail = bolt.Tail;
            // Only INominalEdge entries are wrapped, and the count is taken from the wrapped
            // array, so an edge of any other type is neither wrapped nor counted.
            headLoop = bolt.HeadEdgeLoop.OfType<INominalEdge>().Select(e => new EdgeNestedValidationWrapper(e)).ToArray();
            headEdgeCount = headLoop.Length;
            tailLoop = bolt.TailEdgeLoop.OfType<INominalEdge>().Select(e => new EdgeNestedValidationWrapper(e)).ToArray();
            tailEdgeCount = tailLoop.Length;
            // The location faces are filtered the same way, keeping only INominalFace entries.
            faceWrappers = bolt.Locations.OfType<INominalFace>().Select(f => new FaceNestedValidationWrapper(f)).ToArray();
            facesCount = faceWrappers.Length;
            isBlind = bolt.IsBlind;
            sourcePartName = ValidationHelper.EscapeForValidation(CaptionHelper.GetName(bolt.BoltSource, true));

            // GetProperties may return null; diameter, headDiameter, headHeight, headShape and
            // grade then become null.
            var properties = bolt.GetProperties();
            diameter = properties?.Diameter;
            headDiameter = properties?.HeadDiameter;
            headHeight = properties?.HeadHeight;
            // The head shape is stored as its ToString text, so Compare checks it as a string.
            headShape = properties?.HeadShape.ToString();
            grade = properties?.Grade;
            size = ValidationHelper.EscapeForValidation(properties?.Size);
        }

        public override string Label
        {
            get { return Properties.Resources.ValidationBoltLabel; }
        }

        public override string LabelPlural
        {
            get { return Properties.Resources.ValidationBoltsLabel; }
        }

        public override MatchResult Compare(ValidationWrapper otherWrapper, CompareTolerance tolerance)
        {
            // Comparing with any other wrapper type throws NotPossibleException instead of
            // reporting a mismatch.
            var other = otherWrapper as BoltValidationWrapper;
            if (other == null)
                throw new NotPossibleException();
            var result = new MatchResult();

            // Each check runs regardless of the earlier ones, so every differing property is
            // recorded, not just the first.
            if (name != other.name)
            {
                result.AddDifference(nameof(Name), PropertyDifference.Type.Primary);
            }

            if (!EqualPoints(head, other.head))
            {
                result.AddDifference(nameof(Head), PropertyDifference.Type.Primary);
            }

            if (!EqualPoints(tail, other.tail))
            {
                result.AddDifference(nameof(Tail), PropertyDifference.Type.Primary);
            }

            if (headEdgeCount != other.headEdgeCount)
            {
                result.AddDifference(nameof(HeadEdgeCount), PropertyDifference.Type.Primary);
            }

            // Loops of different lengths are compared element by element over the shorter length
            // only; 3 head edges against 5 compares indexes 0 to 2 and leaves the extra two to the
            // count check above.
            var count = Math.Min(headLoop.Length, other.headLoop.Length);
            for (int i = 0; i < count; i++)
            {
                // Nested differences go into the same result under the HeadLoop name.
                headLoop[i].CompareNested(result, nameof(HeadLoop), other.headLoop[i], tolerance);
            }

            if (tailEdgeCount != other.tailEdgeCount)
            {
                result.AddDifference(nameof(TailEdgeCount), PropertyDifference.Type.Primary);
            }

            count = Math.Min(tailLoop.Length, other.tailLoop.Length);
            for (int i = 0; i < count; i++)
            {
                tailLoop[i].CompareNested(result, nameof(TailLoop), other.tailLoop[i], tolerance);
            }

            // Location faces are compared by count only; the face wrappers themselves are not
            // compared here.
            if (facesCount != other.facesCount)
            {
                result.AddDifference(nameof(FacesCount), PropertyDifference.Type.Primary);
            }

            if (isBlind != other.isBlind)
            {
                result.AddDifference(nameof(IsBlind), PropertyDifference.Type.Primary);
            }

            if (sourcePartName != other.sourcePartName)
            {
                result.AddDifference(nameof(SourcePartName), PropertyDifference.Type.Primary);
            }

            // Optional lengths go through EqualLengths, while counts, flags and strings must match
            // exactly.
            if (!EqualLengths(diameter, other.diameter))
            {
                result.AddDifference(nameof(Diameter), PropertyDifference.Type.Primary);
            }

            if (!EqualLengths(headDiameter, other.headDiameter))
            {
                result.AddDifference(nameof(HeadDiameter), PropertyDifference.Type.Primary);
            }

            if (!EqualLengths(headHeight, other.headHeight))
            {
                result.AddDifference(nameof(HeadHeight), PropertyDifference.Type.Primary);
            }

            // The C# == operator compares strings ordinally, so the escaped name and size, the
            // grade and the head-shape text must match case for case.
            if (headShape != other.headShape)
            {
                result.AddDifference(nameof(HeadShape), PropertyDifference.Type.Primary);
            }

            if (grade != other.grade)
            {
                result.AddDifference(nameof(Grade), PropertyDifference.Type.Primary);
            }

            if (size != other.size)
            {
                result.AddDifference(nameof(Size), PropertyDifference.Type.Primary);
            }

            return result;
        }
    }
}
