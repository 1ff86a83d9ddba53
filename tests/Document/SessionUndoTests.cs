using System.IO;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Document
{
    /// <summary>
    /// Undoes and redoes a command of the program's session, as the program does behind its licence check.
    /// </summary>
    [Collection("Session")]
    public class SessionUndoTests
    {
        [Fact]
        public void UndoTakesTheCoordinateSystemOfACommandAwayAndRedoBringsItBack()
        {
            var session = Session.Current;
            StartModelerAndUndo();
            // The program makes a new design in its own command (MainForm.CreateEmptyDesignWindow), whose window,
            // made in that command, holds the document (a document no holder keeps is removed when a command ends)
            // and becomes the active one: the main window then makes its document the undo manager's. Here the
            // program's TemporaryDocumentHolder holds it, as it does for the first window's design.
            IDesign design = null;
            TemporaryDocumentHolder holder = null;
            Assert.True(session.ExecuteCommand("New Design", delegate
            {
                design = session.CreateEmptyDesign("Undone");
                holder = new TemporaryDocumentHolder(design.Context.Document);
                UndoManagerBase.Instance.ActiveDocument = design.Context.Document;
            }));
            try
            {
                IPart part = design.RootPart;
                // A design made in a command is modified once that command ends (the session marks the documents the
                // command made); undo brings back that state, whatever it is.
                bool modifiedBefore = design.Context.Document.IsModified;
                var frame = new Frame(new Point3D(0.5, 0, 0), Direction.DirX, Direction.DirY);
                Assert.True(session.ExecuteCommand("Create Coordinate System", delegate
                {
                    CoordinateSystem.Create(part, frame, "Undone Axes");
                }));
                Assert.Single(CoordinateSystems(part));
                Assert.True(design.Context.Document.IsModified);

                session.Undo(1);
                Assert.Empty(CoordinateSystems(part));
                Assert.Equal(modifiedBefore, design.Context.Document.IsModified);

                session.Redo(1);
                var system = Assert.Single(CoordinateSystems(part));
                Assert.Equal("Undone Axes", CaptionHelper.GetName(system));
                Assert.Equal(new Point3D(0.5, 0, 0), system.Frame.Origin);
                Assert.True(design.Context.Document.IsModified);
            }
            finally
            {
                holder?.Dispose();
            }
        }

        [Fact]
        public void UndoOfARenameBringsBackTheCustomLineStyleName()
        {
            var session = Session.Current;
            StartModelerAndUndo();
            IDesign design = null;
            TemporaryDocumentHolder holder = null;
            Assert.True(session.ExecuteCommand("New Design", delegate
            {
                design = session.CreateEmptyDesign("Renamed");
                holder = new TemporaryDocumentHolder(design.Context.Document);
                UndoManagerBase.Instance.ActiveDocument = design.Context.Document;
            }));
            try
            {
                ICustomLineStyle style = null;
                Assert.True(session.ExecuteCommand("Create Line Style", delegate
                {
                    style = CustomLineStyle.Create(Presentation.GetPresentation(design.Context), "Dashes");
                }));
                Assert.True(session.ExecuteCommand("Rename Line Style", delegate
                {
                    style.Name = "Dots";
                }));
                Assert.Equal("Dots", style.Name);

                session.Undo(1);
                // Undo puts the definition backed up before the rename back into the document.
                var restored = (ICustomLineStyleDef)design.Context.Document.GetDefinition(((IEvaluation)style).Id);
                Assert.Equal("Dashes", restored.Name);
            }
            finally
            {
                holder?.Dispose();
            }
        }

        [Fact]
        public void UndoOfANewLayerKeepsThePresentationsDecorations()
        {
            var session = Session.Current;
            StartModelerAndUndo();
            IDesign design = null;
            TemporaryDocumentHolder holder = null;
            Assert.True(session.ExecuteCommand("New Design", delegate
            {
                design = session.CreateEmptyDesign("Decorated");
                holder = new TemporaryDocumentHolder(design.Context.Document);
                UndoManagerBase.Instance.ActiveDocument = design.Context.Document;
            }));
            try
            {
                IPresentation presentation = Presentation.GetPresentation(design.Context);
                presentation.DecorationTable["Logo"] = new Decoration("Logo", "Marks", new System.Drawing.Image[0]);
                Assert.True(session.ExecuteCommand("Create Layer", delegate
                {
                    LayerHelper.CreateNewLayer(presentation);
                }));

                session.Undo(1);
                // Undo puts the presentation definition backed up before the new layer back into the document.
                var restored = (IPresentationDef)design.Context.Document.GetDefinition(((IEvaluation)presentation).Id);
                Assert.Equal(new[] { "Logo" }, restored.DecorationTable.Keys);
            }
            finally
            {
                holder?.Dispose();
            }
        }

        /// <summary>
        /// The part's own coordinate systems: its default WorldOrigin is left out, as the program leaves it out.
        /// </summary>
        private static ICoordinateSystem[] CoordinateSystems(IPart part)
        {
            return part.GetChildren<ICoordinateSystem>().Where(system => !system.IsDefault).ToArray();
        }

        /// <summary>
        /// What the program's start does before a window opens (ModelerStarter.StartModeler with Acis, then
        /// UndoRedoCommandsHelper.InitializeUndo), once in the test process; the modeler is looked for in the program's folder.
        /// </summary>
        internal static void StartModelerAndUndo()
        {
            if (DefaultModeler.Modeler != null)
            {
                return;
            }
            Assert.True(Session.Current.StartAcis(Path.GetDirectoryName(typeof(Session).Assembly.Location)));
            (DefaultModeler.Modeler as MixedModeler)?.InitializeUndo();
            // ModelerStarter.GetDLURMode gives document level undo for Acis when the command line says nothing.
            UndoManagerBase.Instance.DocumentLevelUndoRedo = true;
            UndoManagerBase.Instance.Initialize(UserSettings.Default.MaxUndoSteps);
        }
    }
}
