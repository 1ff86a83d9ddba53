using System;
using System.Collections.Generic;

namespace OblaLio.Pmi
{
    /// <summary>
    /// An annotation of product and manufacturing information as it passes between the program
    /// and a translator: its id, kind, placement on its annotation plane (origin in the plane's
    /// coordinates, orientation, rotation, depth, anchor and frame), its texts, leaders, drawn
    /// polylines, the model entities it refers to and its links to other annotations. Lengths are
    /// in the units of <see cref="UnitScale"/>. <see cref="CreatePmiAnnotation"/> makes the class
    /// that holds the members of its kind.
    /// </summary>
    [Serializable]
    public class PmiAnnotation : List<AnnotationText>
    {
        private readonly PmiEntitiesIdsList entitiesIds = new PmiEntitiesIdsList();
        private readonly List<PmiPolylineList> polylineLists = new List<PmiPolylineList>();
        private readonly List<PmiLeader> leaders = new List<PmiLeader>();
        private readonly List<PmiAssociativeLink> associativeLinks = new List<PmiAssociativeLink>();

        public static PmiAnnotation CreatePmiAnnotation(int id, double unitScale, string name, AnnotationType type, bool hidden,
            double[] origin, Orientation orientation, double rotation, double depth, AnchorPosition anchorPosition, FrameType frameType)
        {
            PmiAnnotation annotation;
            switch (type)
            {
                case AnnotationType.Dimension: annotation = new PmiAnnotationDimension(); break;
                case AnnotationType.GDT: annotation = new PmiAnnotationGDT(); break;
                case AnnotationType.DatumSymbol: annotation = new PmiAnnotationDatumFeatureSymbol(); break;
                case AnnotationType.DatumFeature: annotation = new PmiAnnotationDatumFeature(); break;
                case AnnotationType.DatumTarget: annotation = new PmiAnnotationDatumTarget(); break;
                case AnnotationType.DatumTargetPoint: annotation = new PmiAnnotationDatumTargetPoint(); break;
                case AnnotationType.DatumTargetLine: annotation = new PmiAnnotationDatumTargetLine(); break;
                case AnnotationType.DatumTargetCircle: annotation = new PmiAnnotationDatumTargetCircle(); break;
                case AnnotationType.RoughFinish: annotation = new PmiAnnotationRough(); break;
                case AnnotationType.Welding: annotation = new PmiAnnotationWelding(); break;
                case AnnotationType.BlockInstance: annotation = new PmiAnnotationBlockInstance(); break;
                case AnnotationType.FlagNote: annotation = new PmiAnnotationFlagNote(); break;
                case AnnotationType.FreeLeader: annotation = new PmiAnnotationFreeLeader(); break;
                case AnnotationType.Note: annotation = new PmiAnnotationText(); break;
                default: annotation = new PmiAnnotation(); break;
            }
            annotation.Id = id;
            annotation.UnitScale = unitScale;
            annotation.Name = name;
            annotation.Type = type;
            annotation.Hidden = hidden;
            annotation.Origin = origin;
            annotation.Orientation = orientation;
            annotation.Rotation = rotation;
            annotation.Depth = depth;
            annotation.AnchorPosition = anchorPosition;
            annotation.FrameType = frameType;
            return annotation;
        }

        public int Id { get; set; }

        /// <summary>
        /// Annotation units per meter.
        /// </summary>
        public double UnitScale { get; set; }

        public string Name { get; set; }

        public AnnotationType Type { get; set; }

        public bool Hidden { get; set; }

        /// <summary>
        /// x, y (and z) of the anchor point in the annotation plane.
        /// </summary>
        public double[] Origin { get; set; }

        public Orientation Orientation { get; set; }

        public double Rotation { get; set; }

        public double Depth { get; set; }

        public AnchorPosition AnchorPosition { get; set; }

        public FrameType FrameType { get; set; }

        public AnnotationView AnnotationPlane { get; set; }

        /// <summary>
        /// False when only the drawn polylines of the annotation can be used.
        /// </summary>
        public bool IsValid { get; set; }

        public string FontName { get; set; }

        public string TextToInsertAtStart { get; set; }

        public string TextToInsertAtEnd { get; set; }

        /// <summary>
        /// The created text is replaced by <see cref="TextToInsertAtStart"/>.
        /// </summary>
        public bool RemoveText { get; set; }

        public bool AllAround { get; set; }

        public Pattern Pattern { get; set; }

        public PmiEntitiesIdsList EntitiesIds
        {
            get { return entitiesIds; }
        }

        public List<PmiPolylineList> PolylineLists
        {
            get { return polylineLists; }
        }

        public void AddPolylineList(PmiPolylineList polylineList)
        {
            if (polylineList != null)
                polylineLists.Add(polylineList);
        }

        public void AddLeader(PmiLeader leader)
        {
            if (leader != null)
                leaders.Add(leader);
        }

        public List<PmiLeader> Leaders
        {
            get { return leaders; }
        }

        public List<PmiAssociativeLink> AssociativeLinks
        {
            get { return associativeLinks; }
        }
    }
}
