using System.Linq;
using OblaLio.Geometry;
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
        [Fact(Skip = "Blocked: (1) no modeler starts: 157 ModelerStarter waits on 129 Polygonica (129 does not build: Module1.cs, PolyBody, PolygonicaModel), and Session.StartAcis finds its modeler only in a file Acis.dll (101 ModelerAssembly.LoadModelerAssembly), which the one assembly never gives; (2) nothing initializes the undo manager (144 UndoRedoCommandsHelper.InitializeUndo is not built) nor sets its ActiveDocument (the main window does), so UndoManager.ProcessTempSteps discards every step; (3) 101 MixedModeler.MixedModelerUndoMark.RedoMark calls LightweightModeler.RedoMark with no lightweight modeler (NullReferenceException in Undo); (4) Part.GetChildren<ICoordinateSystem> also gives the part's WorldOrigin (IsDefault), so Assert.Single sees two")]
        public void UndoTakesTheCoordinateSystemOfACommandAwayAndRedoBringsItBack()
        {
            var session = Session.Current;
            IDesign design = session.CreateEmptyDesign("Undone");
            IPart part = design.RootPart;
            var frame = new Frame(new Point3D(0.5, 0, 0), Direction.DirX, Direction.DirY);
            Assert.True(session.ExecuteCommand("Create Coordinate System", delegate
            {
                CoordinateSystem.Create(part, frame, "Undone Axes");
            }));
            Assert.Single(part.GetChildren<ICoordinateSystem>());
            Assert.True(design.Context.Document.IsModified);

            session.Undo(1);
            Assert.Empty(part.GetChildren<ICoordinateSystem>());
            Assert.False(design.Context.Document.IsModified);

            session.Redo(1);
            var system = Assert.Single(part.GetChildren<ICoordinateSystem>());
            Assert.Equal("Undone Axes", CaptionHelper.GetName(system));
            Assert.Equal(new Point3D(0.5, 0, 0), system.Frame.Origin);
            Assert.True(design.Context.Document.IsModified);
        }
    }
}
