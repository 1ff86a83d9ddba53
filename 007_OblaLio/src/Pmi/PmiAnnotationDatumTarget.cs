using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// A datum target callout: its label, the texts above (the area size) and below (the label)
    /// its line, whether the size is a diameter, the feature it targets and how its area is drawn.
    /// </summary>
    [Serializable]
    public class PmiAnnotationDatumTarget : PmiAnnotation
    {
        [NonSerialized]
        private IPart parentPart;

        public string DatumTargetLabel { get; set; }

        public string UpperText { get; set; }

        public string LowerText { get; set; }

        public bool IsDiameter { get; set; }

        public int FeatureNominalId { get; set; }

        /// <summary>
        /// The part the target is exported from; not kept in the saved file.
        /// </summary>
        public IPart ParentPart
        {
            get { return parentPart; }
            set { parentPart = value; }
        }

        public double PointSize { get; set; }

        public double HatchAngle { get; set; }

        public double HatchSpacing { get; set; }

        public bool ShowPoints { get; set; }
    }
}
