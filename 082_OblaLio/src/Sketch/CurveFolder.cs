using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Virtual folder listing the sketch curves of one part or sheet: the curves of its own
    /// sketches and of its part-level curve containers that have no caption (a captioned
    /// container shows as a node of its own).
    /// </summary>
    public class CurveFolder : ImplicitEvaluation<ICurveFolder>, ICurveFolder
    {
        /// <summary>
        /// One folder per master space, weakly keyed so it does not keep the space alive;
        /// OnDocClosed removes entries sooner.
        /// </summary>
        private static readonly WeakDictionary<IEvalSpace, ICurveFolder> curveFolders =
            new WeakDictionary<IEvalSpace, ICurveFolder>();

        public static void OnDocClosed(IDocument doc)
        {
            // Matching keys are collected first, then removed, so the dictionary is not changed
            // while it is enumerated.
            List<IEvalSpace> removeParents = new List<IEvalSpace>();
            foreach (KeyValuePair<IEvalSpace, ICurveFolder> kvp in curveFolders)
            {
                if (kvp.Key?.Context?.Document == doc)
                    removeParents.Add(kvp.Key);
            }
            foreach (IEvalSpace removeParent in removeParents)
            {
                curveFolders.Remove(removeParent);
            }
        }

        public static ICurveFolder Create(IEvalSpace parent)
        {
            // Keyed by the master space so all occurrences share one folder.
            IEvalSpace masterParent = parent.GetMaster<IEvalSpace>();
            ICurveFolder folder;
            if (!curveFolders.TryGetValue(masterParent, out folder))
            {
                folder = new CurveFolder(masterParent);
                curveFolders[masterParent] = folder;
            }
            return Occurrence.GetEquivalentOccurrence<ICurveFolder>(parent, folder);
        }

        private CurveFolder(IEvalSpace parent)
            : base(parent)
        {
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new CurveFolderMoniker<TEvaluation>(Parent.Moniker);
        }

        public new IMoniker<ICurveFolder> Moniker
        {
            get { return GetMoniker<ICurveFolder>(Context); }
        }

        public new IMoniker<ICurveFolder> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ICurveFolder>(sourceContext);
        }

        public new IEvalSpace Parent
        {
            get { return (IEvalSpace)base.Parent; }
        }

        /// <summary>
        /// The containers whose curves the folder lists: the space's sketches and its
        /// caption-less part-level containers.
        /// </summary>
        public ICollection<ISketchCurveContainer> Sources
        {
            get
            {
                return Parent.GetChildren<ISketchCurveContainer>()
                    .Where(container => container is ISketch ||
                                        (container is IPartSketchCurveContainer && container.GetCaption() == null))
                    .ToList();
            }
        }

        public ICollection<IEvaluation> GetCurves()
        {
            return Sources.SelectMany(container => container.SketchCurves).Cast<IEvaluation>().ToList();
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new CurveFolderOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Deleting the folder deletes every curve it lists.
        /// </summary>
        public override void Delete()
        {
            foreach (IEvaluation curve in GetCurves())
                curve.Delete();
        }

        public new bool IsDeleted
        {
            get { return Parent.IsDeleted; }
        }

        /// <summary>
        /// Sets the folder to null when the space lists no curves; a change of folder clears the
        /// child update state so the tree rebuilds.
        /// </summary>
        public static void GetCurveFolder(IEvalSpace parent, ref ICurveFolder oldCurveFolder, ref ObjectId lastDefUpdateStateForChildren)
        {
            ICurveFolder curveFolder = Create(parent);
            if (curveFolder.GetCurves().Count == 0)
                curveFolder = null;

            if (curveFolder != oldCurveFolder)
                lastDefUpdateStateForChildren = ObjectId.Empty;

            oldCurveFolder = curveFolder;
        }

        /// <summary>
        /// The sketch curve a beam runs along, when its path is one.
        /// </summary>
        public static bool TryGetSketchCurveFromBeam(IBeam beam, out ISketchCurve sketchCurve)
        {
            ISegment segment;
            if (!BeamReferenceHelper.TryGetSegmentFromBeam(beam, out segment))
                return TryGetHelper.Failed(out sketchCurve);
            sketchCurve = segment as ISketchCurve;
            return sketchCurve != null;
        }

        /// <summary>
        /// Whether a beam of the part runs along the curve.
        /// </summary>
        public static bool IsBeam(IPart part, ISketchCurve curve)
        {
            return BeamReferenceHelper.GetBeam(part.GetMaster<IPart>(), curve) != null;
        }
    }
}
