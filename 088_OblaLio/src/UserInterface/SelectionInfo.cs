using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The context of a pick made in a window: the cursor ray with its pixel size and hit radius,
    /// the kind of click, and the picks merged into it (a chain through MergedPoint). A pick made
    /// in the window is a normal selection, with no named selection, bucket or power script.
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
        /// A new pick with the same ray, tolerances and click; merges, the full selection and the
        /// main point flag are not carried over.
        /// </summary>
        public ISelectionInfo CopyRayInfo(bool useGroup = true)
        {
            return new SelectionInfo(ClickType, Ray, PixelSize, HitRadius) { UseGroup = useGroup };
        }

        public SelectType SelectionType
        {
            get { return SelectType.Normal; }
        }

        public string NamedSelectionName
        {
            get { return null; }
        }

        public string BucketName
        {
            get { return null; }
        }

        public IEnumerable<IEvaluation> FullSelection { get; set; }

        public bool UseGroup { get; set; }

        public bool MainPoint { get; set; }

        public IScripter PowerSelectionScript
        {
            get { return null; }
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
