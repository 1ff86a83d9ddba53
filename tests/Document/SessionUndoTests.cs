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
        [Fact(Skip = "Blocked: no modeler is started (144 ModelerStarter.cs and 003 AcisModeler are not built), and every session command needs one: Session.Play's RecoveryPoint.StoreCurrentMarks (101_OblaLio/src/UserInterface/RecoveryPoint.cs:56) walks the null modeler undoable, SessionCore.CallCommand (139_OblaLioSessionCore/src/SessionCore.cs:1221) reads DefaultModeler.Modeler.Settings")]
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
