using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Offsets sketch curves (or the curves of the picked objects, as the sketch offset tool takes them) in
    /// the section plane: the curves are joined into chains, each chain is offset by the distance to the
    /// side of the point (or to both sides), the gaps closed by the gap mode, and the offsets are added to
    /// the sketch.
    /// </summary>
    public class OffsetCurveCommand : ContextCommand, ICommand
    {
        private readonly IInteractionContext context;
        private readonly ICollection<IEvaluation> sources;
        private readonly double distance;
        private readonly Point3D point;
        private readonly bool offsetBothWays;
        private readonly OffsetCurveGapType offsetGapMode;
        private readonly IPlane sectionPlane;

        public OffsetCurveCommand(IRootContext rootContext, IInteractionContext context, ICollection<IEvaluation> sources, double distance, Point3D point,
            bool offsetBothWays, OffsetCurveGapType offsetGapMode, IPlane sectionPlane)
            : base(rootContext)
        {
            this.context = context ?? rootContext;
            this.sources = sources ?? new List<IEvaluation>();
            this.distance = distance;
            this.point = point;
            this.offsetBothWays = offsetBothWays;
            this.offsetGapMode = offsetGapMode;
            this.sectionPlane = sectionPlane;
            CreatedOrModifiedCurves = new List<ISketchCurve>();
        }

        /// <summary>The sketch curves the offset made (empty before it has run).</summary>
        public ICollection<ISketchCurve> CreatedOrModifiedCurves { get; private set; }

        public string Name
        {
            get { return Properties.Resources.CurveOffsetCommandName; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var curves = new Set<ITrimmedCurve>();
            foreach (IEvaluation evaluation in sources)
            {
                if (evaluation == null || evaluation.IsDeleted)
                    continue;
                // A picked point on a curve stands for its parent curve, as in the offset tool.
                IEvaluation parent = evaluation is ICurvePoint ? evaluation.Parent : evaluation;
                foreach (ITrimmedCurve trimmedCurve in ToolPlaneFactory.GetCurvesFromObjectRespectingSectioning(context, parent))
                {
                    if (!trimmedCurve.IsGeometry<IPointCurve>())
                        curves.Add(trimmedCurve);
                }
            }
            if (curves.Count == 0 || sectionPlane == null)
                return;

            ICollection<CurveChain> chains = OffsetHelper.GetChainsForOffset(curves);
            ICollection<ITrimmedCurve> offsets = OffsetHelper.OffsetChains(Math.Abs(distance), point, offsetBothWays, offsetGapMode, chains, sectionPlane);
            if (offsets.Count == 0)
                return;

            var table = new ModifiedCurveTable();
            table.AddRange(null, offsets);
            CreatedOrModifiedCurves = SketchCurveModificationCommand.DoModification(Context, context, Name, SketchCommandType.CurveOffset, table);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
