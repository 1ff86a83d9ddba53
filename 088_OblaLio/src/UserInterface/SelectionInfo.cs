using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The context of a pick made in a window: the cursor ray with its pixel size and hit radius,
    /// the kind of click, and the picks merged into it (a chain through MergedPoint). A pick made
    /// in the window is a normal selection, with no named selection, bucket or power script; one made
    /// through a named selection or power selection carries the group and bucket names or the script.
    /// </summary>
    public class SelectionInfo : ISelectionInfo
    {
        public SelectionInfo(ClickType clickType, ILine ray, double pixelSize, double hitRadius)
        {
            ClickType = clickType;
            Ray = ray;
            PixelSize = pixelSize;
            HitRadius = hitRadius;
            UseGroup = true;
        }

        /// <summary>
        /// A point selected through a named selection (group): the group's name, its whole selection and the
        /// bucket (the kind of objects) the point came from.
        /// </summary>
        public SelectionInfo(string namedSelectionName, IEnumerable<IEvaluation> fullSelection, string bucketName)
        {
            selectionType = SelectType.Named;
            this.namedSelectionName = namedSelectionName;
            this.bucketName = bucketName;
            FullSelection = fullSelection;
            UseGroup = true;
        }

        /// <summary>
        /// A point selected through power selection: the scripter of the relation group (a single relation
        /// or a container of relations; none without one) and the selection it gave.
        /// </summary>
        public SelectionInfo(IScriptedPowerSelection relation, IEnumerable<IEvaluation> fullSelection)
        {
            selectionType = SelectType.Power;
            powerSelectionScript = relation?.Scripter;
            FullSelection = fullSelection;
            UseGroup = true;
        }

        private readonly SelectType selectionType = SelectType.Normal;
        private readonly string namedSelectionName;
        private readonly string bucketName;
        private readonly IScripter powerSelectionScript;

        /// <summary>
        /// A new pick with the same ray, tolerances and click; merges, the full selection and the
        /// main point flag are not carried over.
        /// </summary>
        public ISelectionInfo CopyRayInfo(bool useGroup = true)
        {
            return new SelectionInfo(ClickType, Ray, PixelSize, HitRadius) { UseGroup = useGroup };
        }

        public SelectType SelectionType
        {
            get { return selectionType; }
        }

        public string NamedSelectionName
        {
            get { return namedSelectionName; }
        }

        public string BucketName
        {
            get { return bucketName; }
        }

        public IEnumerable<IEvaluation> FullSelection { get; set; }

        public bool UseGroup { get; set; }

        public bool MainPoint { get; set; }

        public IScripter PowerSelectionScript
        {
            get { return powerSelectionScript; }
        }

        public ILine Ray { get; private set; }

        public double PixelSize { get; private set; }

        public double HitRadius { get; private set; }

        public ClickType ClickType { get; set; }

        public ISelectionInfo MergedPoint { get; set; }

        public IEvaluation PreMergeEval { get; set; }

        /// <summary>
        /// This pick was made on preMergeEval and is merged with otherEval, picked as otherInfo says
        /// (as this pick when it says nothing): the other pick heads the chain of merged points.
        /// </summary>
        public void AddMergePoint(IEvaluation preMergeEval, IEvaluation otherEval, ISelectionInfo otherInfo)
        {
            PreMergeEval = preMergeEval;
            ISelectionInfo merged = (otherInfo ?? this).CopyRayInfo(UseGroup);
            merged.PreMergeEval = otherEval;
            merged.MergedPoint = MergedPoint;
            MergedPoint = merged;
        }
    }
}
