/*
 * Creates a point calculator after first reducing the selection to a single datum point.
 * ProcessSelectedEvals keeps an already selected datum point. Otherwise, from the first face, edge
 * or segment point in the selection, it creates a datum point at the given coordinates and
 * replaces the selection with it. CreateDomain runs this before building the point domain,
 * GetCommandEvals reuses it for clicked locations, and the statistical operator is always None.
 */
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using ApolloAdapter;
using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation.Properties;
using OblaLio.UserInterface;
using ApolloSolutionDefinitionManaged;
using Vector3 = System.Numerics.Vector3;

namespace OblaLio.SpecialResultsFoundation.Commands.Calculators
{
    public class CreatePointCalculatorCommand : CreateCalculatorCommandBase
    {

        /// <summary>
        /// Set to false to build the domain from evals as given, skipping datum-point creation.
        /// </summary>
        public bool ShouldProcessSelectedEvalsForPointDomain { get; set; } = true;
        private readonly float x, y, z;

        public CreatePointCalculatorCommand(ResultType result,
                                            IntegrantType integrantType,
                                            ComponentType componentType,
                                            Vector3 direction,
                                            DiscreteOperatorType discOperType,
                                            CalculatorDisplayType displayType,
                                            float x,
                                            float y,
                                            float z,
                                            ISpecialResultsSolution parent,
                                            ICollection<IEvaluation> evals,
                                            string calcName) :
            base(result, integrantType, componentType, direction, discOperType, StatisticalOperatorType.None, displayType, parent, evals, calcName)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        
        /// <summary>
        /// Must be true because the constructor always passes a None statistical operator.
        /// </summary>
        protected override bool SupportNoneStatOperator => true;

        protected override IApolloCalculatorDomain CreateDomain()
        {
            if (ShouldProcessSelectedEvalsForPointDomain)
            {
                // Replaces the evals field by ref, so CreateEval later records the datum point
                // rather than the original selection.
                ProcessSelectedEvals(parent.GetParent<IPart>(), ref evals, x, y, z, out Point3D _);
            }
            return SpecialResultsCalculationDef.GetNewCalcDomain(parent.Context, evals, null, CalculationDomainType.Point);
        }

        protected override ISpecialResultsCalculation CreateEval()
        {
            return SpecialResultsCalculation.Create(parent, evals, monitor);
        }

        public static void ProcessSelectedEvals(IPart parentPart,
                                                ref ICollection<IEvaluation> selection,
                                                float x,
                                                float y,
                                                float z,
                                                out Point3D pointLoc)
        {
            // A selected datum point takes priority: the selection becomes just that point, its
            // own location is reported, and the coordinates are ignored.
            IDatumPoint point = selection.OfType<IDatumPoint>().FirstOrDefault();
            if (point != null)
            {
                selection = new List<IEvaluation> { point };
                pointLoc = point.Point;
                return;
            }

            pointLoc = new Point3D(x, y, z);

            IPinReferenceInfo pinRefInfo = null;
            var face = selection.OfType<INominalFace>().FirstOrDefault();
            // Face, edge and segment point are checked in that order, and a later match overwrites
            // the pin info, so with both a face and an edge selected the edge wins.
            if (face != null)
            {
                pinRefInfo = new FacePinReferenceInfo(face.ModelerFace.ProjectPoint(pointLoc).Param, face);
            }
            var edge = selection.OfType<INominalEdge>().FirstOrDefault();
            if (edge != null)
            {
                pinRefInfo = new SegmentPinReferenceInfo(PointFactory.ComputeEdgeCurveProportion(edge, pointLoc));
            }
            var segPoint = selection.OfType<ISegmentPoint>().FirstOrDefault();
            if (segPoint != null)
            {
                pinRefInfo = new SegmentPinReferenceInfo(segPoint.Param);
            }

            if (pinRefInfo is not null)
            {
                // A datum point is created only when the active window's root context is a design
                // context; otherwise the selection stays unchanged and only pointLoc is set.
                if (InteractionWindow.ActiveWindow.RootContext is IDesignContext designContext)
                {
                    point = DatumPoint.CreateComplete(parentPart, pointLoc, selection, pinRefInfo, designContext.CurrentLayer, DatumPoint.DefaultName, true);
                    // The new point is left unpinned when the active solution is fluid.
                    point.Pinned = !ApolloSolutionHelper.IsActiveSolutionFluid();
                }
            }

            if (point != null)
            {
                selection = new List<IEvaluation> {point};
            }
        }

        public override string Name => Resources.CreatePointCalculatorCommandName;
    }
}
