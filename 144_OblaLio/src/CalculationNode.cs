/*
 * Tree node that stands for a special results calculation, labelled with the calculation's name
 * and shown with the calculation image. A copy of that image with a warning overlay is built once
 * for the whole class and disposed when the boundary conditions floating panel is disposed.
 */
using ApolloAdapter;
using DevComponents.AdvTree;
using OblaLio.Properties;
using System.Drawing;

namespace OblaLio
{
    internal class CalculationNode : Node
    {
        private static Image FailedSrCalculation = null;
        readonly ISpecialResultsCalculation subject;

        /// <summary>
        /// Runs once, on first use of the class, so MainForm.Instance and its boundary conditions
        /// floating panel must already exist by then.
        /// </summary>
        static CalculationNode()
        {
           CalculationNode.FailedSrCalculation = SpecialResultsNodeHelper.AddImageOverlay(ImageResources.SrCalculation, ImageResources.WarningTreeOverlay);

            MainForm.Instance.BoundaryConditionsFloatingPanel.Disposed += BoundaryConditionsFloatingPanelOnDisposed;
        }

        private static void BoundaryConditionsFloatingPanelOnDisposed(object sender, System.EventArgs eventArgs)
        {
            if (CalculationNode.FailedSrCalculation != null)
            {
                CalculationNode.FailedSrCalculation.Dispose();
            }
        }

        /// <summary>
        /// The subject must be non-null, because its Name is read for the base node text before the
        /// field is set.
        /// </summary>
        public CalculationNode(ISpecialResultsCalculation subject)
            : base(subject.Name)
        {
            this.subject = subject;
            this.Image = ImageResources.SrCalculation;
        }

        public ISpecialResultsCalculation Subject
        {
            get
            {
                return this.subject;
            }
        }
    }
}
