/*
 * Data holders for datum information attached to a part. An abstract datum target base stores the
 * owning IPart, an id, a label and one feature nominal id. Four subclasses add the target's
 * geometry: a point, a start and end point, an ICircle, or a corner with length, width and two
 * directions, all read-only after construction. DatumDefinition names a datum and lists its
 * feature nominal ids, DatumType refers to a definition by id, DatumWithPrecedence pairs a
 * DatumType with a Precedence, and DatumReferenceFrame collects those pairs for a part.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using OblaLio.Geometry;
using OblaLio.Pmi;

namespace OblaLio.QIF
{
    /// <summary>
    /// QIF label: DatumTargetDefinitionType
    /// </summary>
    internal abstract class DatumTargetDefinitionBaseType
    {
        /// <summary>
        /// Only parentPart is fixed after construction; the id, label and feature nominal id have
        /// setters.
        /// </summary>
        IPart parentPart;
        int id;
        string datumTargetLabel;
        /// <summary>
        /// This is a single int, so each target links to exactly one feature nominal, unlike
        /// DatumDefinition, which takes a list.
        /// </summary>
        int featureNominalId;

        public DatumTargetDefinitionBaseType(IPart parentPart, int id, string datumTargetLabel, int featureNominalId)
        {
            this.parentPart = parentPart;
            this.id = id;
            this.datumTargetLabel = datumTargetLabel;
            this.featureNominalId = featureNominalId;
        }

        public IPart ParentPart
        {
            get { return parentPart;  }
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public int FeatureNominalId
        {
            get { return featureNominalId; }
            set { featureNominalId = value; }
        }

        public string DatumTargetLabel
        {
            get { return datumTargetLabel; }
            set { datumTargetLabel = value; }
        }
    }

    /// <summary>
    /// DatumTargetPointDefinition: QIF label PointDatumTargetPointDefinitionType
    /// </summary>
    internal class DatumTargetPointDefinition : DatumTargetDefinitionBaseType
    {
        /// <summary>
        /// Geometry fields in the target subclasses have getters only, so changing a target's shape
        /// means building a new object.
        /// </summary>
        Point3D point;

        public DatumTargetPointDefinition(IPart parentPart, int id, string datumTargetLabel, int featureNominalId, Point3D point)
            : base(parentPart, id, datumTargetLabel, featureNominalId)
        {
            this.point = point;
        }

        public Point3D Point
        {
            get { return point; }
        }
    }

    /// <summary>
    /// DatumTargetLineDefinition: QIF label LineDatumTargetLineDefinitionType
    /// </summary>
    internal class DatumTargetLineDefinition : DatumTargetDefinitionBaseType
    {
        Point3D startPoint;
        Point3D endPoint;

        public DatumTargetLineDefinition(IPart parentPart, int id, string datumTargetLabel, int featureNominalId, Point3D startPoint, Point3D endPoint)
            : base(parentPart, id, datumTargetLabel, featureNominalId)
        {
            this.startPoint = startPoint;
            this.endPoint = endPoint;
        }

        /// <summary>
        /// Start and end points are stored as given; nothing orders them or checks that they
        /// differ.
        /// </summary>
        public Point3D StartPoint
        {
            get { return startPoint; }
        }
        public Point3D EndPoint
        {
            get { return endPoint; }
        }
    }

    /// <summary>
    /// DatumTargetCircularAreaDefinition: QIF label DatumTargetCircularAreaDefinition
    /// </summary>
    internal class DatumTargetCircularAreaDefinition : DatumTargetDefinitionBaseType
    {
        ICircle circle;

        public DatumTargetCircularAreaDefinition(IPart parentPart, int id, string datumTargetLabel, int featureNominalId, ICircle circle)
            : base(parentPart, id, datumTargetLabel, featureNominalId)
        {
            this.circle = circle;
        }

        public ICircle Circle
        {
            get { return circle; }
        }
    }

    /// <summary>
    /// DatumTargetRectangularAreaDefinition: QIF label DatumTargetRectangularAreaDefinition
    /// </summary>
    internal class DatumTargetRectangularAreaDefinition : DatumTargetDefinitionBaseType
    {
        /// <summary>
        /// A rectangle is given by cornerPoint, the two sizes and the two directions they run
        /// along.
        /// </summary>
        double length;
        Point3D cornerPoint;
        double width;
        OblaLio.Geometry.Direction widthDirection;
        OblaLio.Geometry.Direction lengthDirection;

        /// <summary>
        /// The parameter order puts lengthDirection before widthDirection, the reverse of the field
        /// order above, so callers must pass them in this signature's order; each one is assigned
        /// to its matching field by name.
        /// </summary>
        public DatumTargetRectangularAreaDefinition(IPart parentPart, int id,string datumTargetLabel,
                                                    int featureNominalId, double length, Point3D cornerPoint,
                                                    double width, OblaLio.Geometry.Direction lengthDirection, OblaLio.Geometry.Direction widthDirection)
            : base(parentPart, id, datumTargetLabel, featureNominalId)
        {
            this.length = length;
            this.cornerPoint = cornerPoint;
            this.width = width;
            this.widthDirection = widthDirection;
            this.lengthDirection = lengthDirection;
        }

        public double Length
        {
            get { return length; }
        }
        public Point3D CornerPoint
        {
            get { return cornerPoint; }
        }
        public double Width
        {
            get { return width; }
        }
        public OblaLio.Geometry.Direction WidthDirection
        {
            get { return widthDirection; }
        }
        public OblaLio.Geometry.Direction LengthDirection
        {
            get { return lengthDirection; }
        }
    }

    internal class DatumDefinition
    {
        //A reference to the part this Datum Definition comes from
        private IPart parentPart;
        //Datum Definition internal ID number
        private int id;
        //Datum label
        string datumLabel;
        //One or more feature nominal ID's
        IList<int> featureNominalIds;

        //Constructor
        public DatumDefinition(IPart parentPart, int id, string datumLabel, IList<int> featureNominalIds)
        {
            this.parentPart = parentPart;
            this.id = id;
            this.datumLabel = datumLabel;
            // The caller's list is kept as the same reference, not copied, so later changes the
            // caller makes to it are seen through FeatureNominalIds.
            this.featureNominalIds = featureNominalIds;
        }

        /// <summary>
        /// Unlike the datum target classes and DatumReferenceFrame, this class lets the parent part
        /// be replaced through a setter.
        /// </summary>
        public IPart ParentPart
        {
            get { return parentPart; }
            set { parentPart = value; }
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public IList<int> FeatureNominalIds
        {
            get { return featureNominalIds; }
            set { featureNominalIds = value; }
        }

        public string DatumLabel
        {
            get { return datumLabel; }
            set { datumLabel = value; }
        }
    }
    /// <summary>
    /// Refers to a definition only through the integer datumDefinitionId, not by object reference,
    /// and stores the material modifier and referenced component alongside it.
    /// </summary>
    internal class DatumType
    {
        int datumDefinitionId;
        MaterialModifier materialModifier;
        ReferencedComponent referencedComponent;

        public DatumType(int datumDefinitionId, MaterialModifier materialModifier, ReferencedComponent referencedComponent)
        {
            this.datumDefinitionId = datumDefinitionId;
            this.materialModifier = materialModifier;
            this.referencedComponent = referencedComponent;
        }

        public int DatumDefinitionId
        {
            get { return datumDefinitionId; }
            set { datumDefinitionId = value; }
        }

        public MaterialModifier MaterialModifier
        {
            get { return materialModifier; }
            set { materialModifier = value; }
        }

        public ReferencedComponent ReferencedComponent
        {
            get { return referencedComponent; }
            set { referencedComponent = value; }
        }
    }

    /// <summary>
    /// Wraps a DatumType together with a Precedence value. DatumType is a class, so it is shared by
    /// reference, and changes made through SimpleDatum affect every holder of that object.
    /// </summary>
    internal class DatumWithPrecedence
    {
        DatumType simpleDatum;
        Precedence precedence;

        public DatumWithPrecedence(DatumType simpleDatum, Precedence precedence)
        {
            this.simpleDatum = simpleDatum;
            this.precedence = precedence;
        }

        public DatumType SimpleDatum
        {
            get { return this.simpleDatum; }
            set { this.simpleDatum = value; }
        }

        public Precedence Precedence
        {
            get { return this.precedence; }
            set { this.precedence = value; }
        }
    }

    /// <summary>
    /// Groups datums with their precedence for one part. The list passed in is stored as it is, and
    /// only the id and the list can be changed later.
    /// </summary>
    internal class DatumReferenceFrame
    {
        IPart parentPart;
        int id;
        IList<DatumWithPrecedence> datums;

        public DatumReferenceFrame(IPart parentPart, int id, IList<DatumWithPrecedence> datums)
        {
            this.parentPart = parentPart;
            this.id = id;
            this.datums = datums;
        }

        public IPart ParentPart
        {
            get { return parentPart; }
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public IList<DatumWithPrecedence> Datums
        {
            get { return datums; }
            set { datums = value; }
        }
    }
}
