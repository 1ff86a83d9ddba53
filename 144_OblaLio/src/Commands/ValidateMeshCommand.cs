using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using OblaLio.ElroNia.ComponentReferences;
using BriveVik.MeshModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Validates the mesh of an analysis mesh (or of a meshed body or face) against the counts a
    /// script expects: the node and element counts each within the relative tolerance (a count of
    /// 0 or less is not checked), and the average element quality at least the quality less the
    /// tolerance of it (a quality of 0 or less is not checked). A mesh that differs fails the
    /// command with a message naming each difference. Nothing in the document changes.
    /// </summary>
    [Command(ModifiesDocument = false)]
    public class ValidateMeshCommand : WindowCommand, ICommand
    {
        private readonly IEvaluation mesh;
        private readonly int numberNodes;
        private readonly int numberElements;
        private readonly double quality;
        private readonly double tolerance;

        public ValidateMeshCommand(IInteractionWindow window, IEvaluation mesh, int numberNodes, int numberElements, double quality, double tolerance)
            : base(window)
        {
            Argument.IsNotNull("mesh", mesh);
            this.mesh = mesh;
            this.numberNodes = numberNodes;
            this.numberElements = numberElements;
            this.quality = quality;
            this.tolerance = tolerance;
        }

        /// <summary>The node count of the mesh, once the command has run.</summary>
        public int ActualNodes { get; private set; }

        /// <summary>The element count of the mesh, once the command has run.</summary>
        public int ActualElements { get; private set; }

        public string Name
        {
            get { return "Validate Mesh"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (mesh.IsDeleted)
                throw CommandException.Create(Name);

            int nodes = 0, elements = 0;
            IAnalysisMeshAspect meshAspect = mesh as IAnalysisMeshAspect;
            if (meshAspect != null)
            {
                nodes = meshAspect.NodeCount;
                elements = meshAspect.ElementCount;
            }
            else
            {
                IMeshStatisticsInfo statistics = AmiMeshHelper.GetMeshStatisticsInfo(new[] { mesh }, true);
                if (statistics != null && statistics.HasValidData)
                {
                    nodes = statistics.TotalNodes;
                    elements = statistics.TotalElements;
                }
            }
            ActualNodes = nodes;
            ActualElements = elements;

            var differences = new List<string>();
            CheckCount(differences, "nodes", numberNodes, nodes, tolerance);
            CheckCount(differences, "elements", numberElements, elements, tolerance);
            CheckQuality(differences, new[] { mesh }, quality, tolerance);
            if (differences.Count > 0)
                throw CommandException.Create(Name + ": " + string.Join("; ", differences), mesh);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// Adds a difference when the count is expected (above 0) and the actual one lies further
        /// from it than the relative tolerance.
        /// </summary>
        internal static void CheckCount(ICollection<string> differences, string what, int expected, int actual, double tolerance)
        {
            if (expected <= 0)
                return;
            if (Math.Abs(actual - expected) > Math.Abs(tolerance) * expected)
                differences.Add(string.Format(CultureInfo.InvariantCulture, "{0} expected {1}, found {2}", what, expected, actual));
        }

        /// <summary>
        /// Adds a difference when a quality is expected (above 0) and the average element quality
        /// of the topologies' meshes is below it by more than the relative tolerance.
        /// </summary>
        internal static void CheckQuality(ICollection<string> differences, IEnumerable<IEvaluation> topologies, double quality, double tolerance)
        {
            if (quality <= 0)
                return;
            double average = 0;
            List<IEvaluation> evaluations = topologies.ToList();
            ILorlaLin modeler = AmiMeshHelper.GetMeshModeler(evaluations);
            if (modeler != null && modeler.MeshMetrics != null)
            {
                List<IMelmedexTopologyReference> references = evaluations.Select(AmiMeshHelper.GetTopologyReference).Where(r => r != null).ToList();
                double max, min, stdDeviation;
                modeler.MeshMetrics.GetMeshMetrics(references, out max, out min, out average, out stdDeviation);
            }
            if (average < quality * (1 - Math.Abs(tolerance)))
                differences.Add(string.Format(CultureInfo.InvariantCulture, "quality expected {0}, found {1}", quality, average));
        }
    }
}
