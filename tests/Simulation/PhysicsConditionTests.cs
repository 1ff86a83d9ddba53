using System.Collections.Generic;
using System.IO;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.SpecialResultsFoundation;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Simulation
{
    /// <summary>
    /// Physics conditions of a simulation set up by the program's own code behind its licence check. The commands that
    /// make them (164 SpecialResultsBCVectorCommand, SpecialResultsBCCommands) are not built yet and run on a window
    /// (088 IInteractionWindow); the step here is the check those commands make.
    /// </summary>
    [Collection("Session")]
    public class PhysicsConditionTests
    {
        /// <summary>
        /// A fixed support picked on something that is no location of a condition (the design's coordinate system, or
        /// nothing): the program's check of a picked reference (NominalBoundaryCondition.IsValidReferenceType, through
        /// which the condition commands sort their selection, 164 SpecialResultsBCCommandHelper.ProcessSelections)
        /// refuses it with false, and throws nothing.
        /// </summary>
        [Fact]
        public void ASupportWithNoFaceOrBodyToStandOnIsRefused()
        {
            var session = Session.Current;
            if (DefaultModeler.Modeler == null)
            {
                Assert.True(session.StartAcis(Path.GetDirectoryName(typeof(Session).Assembly.Location)));
                (DefaultModeler.Modeler as MixedModeler)?.InitializeUndo();
                UndoManagerBase.Instance.DocumentLevelUndoRedo = true;
                UndoManagerBase.Instance.Initialize(UserSettings.Default.MaxUndoSteps);
            }
            IDesign design = null;
            TemporaryDocumentHolder holder = null;
            Assert.True(session.ExecuteCommand("New Design", delegate
            {
                design = session.CreateEmptyDesign("Supported");
                holder = new TemporaryDocumentHolder(design.Context.Document);
            }));
            try
            {
                // The part's own coordinate system (WorldOrigin), which every new design has.
                ICoordinateSystem origin = design.RootPart.GetChildren<ICoordinateSystem>().First();

                Assert.False(NominalBoundaryCondition.IsValidReferenceType(origin, BoundaryConditionType.FixedSupport));
                Assert.False(NominalBoundaryCondition.IsValidReferenceType(design.RootPart, BoundaryConditionType.Force));
                Assert.False(NominalBoundaryCondition.IsValidReferenceType(null, BoundaryConditionType.FixedSupport));
            }
            finally
            {
                holder?.Dispose();
            }
        }
    }
}
