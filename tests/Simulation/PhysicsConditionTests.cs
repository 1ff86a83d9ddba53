using System.Collections.Generic;
using System.IO;
using System.Linq;
using ApolloAdapter;
using ApolloSolutionDefinitionManaged;
using OblaLio.Modeler;
using OblaLio.SpecialResultsFoundation;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Simulation
{
    /// <summary>
    /// Physics conditions of a simulation set up by the program's own code behind its licence check, and handed through
    /// 039 ApolloAdapter to the simulation engine (its stand-in, stubs/ApolloEngine, keeps what it is given). The
    /// commands that make them (164 SpecialResultsBCVectorCommand, SpecialResultsCreateSolutionCommand) are not built
    /// yet and run on a window (088 IInteractionWindow); each step here is the call that command makes.
    /// </summary>
    [Collection("Session")]
    public class PhysicsConditionTests
    {
        /// <summary>
        /// A force on a face, as the force command sets it up: a structural solution made as the new-solution command
        /// makes it (ApolloSolutionHelper.CreateSolution, ApolloSolutionUtility.Create), then the force with its
        /// components in newtons on the face's surface location (the call NominalBoundaryConditionDef makes once it has
        /// turned the picked face into part and surface ids; a face itself needs the modeler kernel, which is not here).
        /// </summary>
        [Fact(Skip = "Blocked under Mono: the adapter over the engine (039 ApolloInputManager, made by ApolloGraphics.Reset/Instance) subscribes to the engine's events with WPF's generic System.Windows.WeakEventManager<TSource, TEventArgs>, which Debian's Mono WindowsBase does not have, so making it throws TypeLoadException before any condition is set up (DECISIONS.md: WPF does not run under Mono); runs where WindowsBase has it")]
        public void AForceOnAFaceIsHandedToTheEngineWithItsComponentsAndItsFace()
        {
            // What the program does before the simulation is set up: a new engine behind the adapter.
            ApolloGraphicsHelper.ResetGraphics();
            SolutionWrapper solution = ApolloSolutionHelper.CreateSolution(SrSolutionType.StructuralSolutionType, SrTimeIntegrationType.Static, "Structural 1");
            IApolloSolution apolloSolution = ApolloSolutionUtility.Create(solution);
            var face = new SurfaceLocationWrapper(2, 7);

            ApolloSolutionItem.CreateVectorSolutionItem(BoundaryConditionType.Force, 12.5, 0, -40, new List<LocationBase> { face }, apolloSolution);

            var engineDocument = ApolloInputManager.GetInputManager().CurrentDocument;
            var force = Assert.IsType<ForceWrapper>(Assert.Single(engineDocument.SolutionDefinitionContext.SolutionItemRepo.GetSolutionItems(solution)));
            Assert.Equal(12.5, force.X.Newtons, 9);
            Assert.Equal(0, force.Y.Newtons, 9);
            Assert.Equal(-40, force.Z.Newtons, 9);
            var location = Assert.IsType<SurfaceLocationWrapper>(Assert.Single(engineDocument.SolutionDefinitionContext.LocationRepo.GetLocationsForItem(force, solution)));
            Assert.Equal(2u, location.PartId);
            Assert.Equal(7u, location.SurfaceId);
        }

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
