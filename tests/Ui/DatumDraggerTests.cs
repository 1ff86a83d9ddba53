using System;
using System.Collections.Generic;
using System.Reflection;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The 2D draggers of 144 (DatumDragger and
    /// DatumReferenceFrameAxisArrowDragger), driven with stand-ins for the window, its contexts and the dragged
    /// objects, as DragHost2D drives them: every drag step starts from the ray the drag began with.
    /// </summary>
    public class DatumDraggerTests
    {
        [Fact]
        public void ADatumInAMovedContextDoesNotJumpWhenTheCursorHasNotMoved()
        {
            // The datum's native context lies 5 along X from the window.
            var native = Fake.Of<INativeSpaceInteractionContext>((m, args) =>
                m.Name == "get_TransformToContext" ? Matrix.CreateTranslation(5, 0, 0)
                : m.Name == "ConvertToContext" ? args[0]
                : null);
            var root = Fake.Of<IRootContext>((m, args) =>
                m.Name == "WalkContexts" ? new[] { native } : null);
            var window = Fake.Of<IInteractionWindow>((m, args) => m.Name == "get_RootContext" ? root : null);
            var datum = Fake.Of<IDatum>((m, args) => null);

            ILine startRay = new Line(new Point3D(1, 2, 10), -Direction.DirZ);
            var dragger = new DatumDragger(window, new List<IDatum> { datum }, startRay, Plane.PlaneXY);

            // The first step of a drag, with the cursor where it was pressed.
            var command = Assert.IsType<DragDatumCommand>(dragger.Drag(startRay));

            var move = (Matrix)typeof(DragDatumCommand).GetField("transform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(command);
            Assert.True(Accuracy.LengthIsZero(move.Translation.Magnitude), "the datum moves by " + move.Translation);
        }

        [Fact]
        public void AnAxisArrowDraggedBehindTheOriginStaysSwappedWhileItStaysThere()
        {
            var presentation = new Func<MethodInfo, object>(type => Fake.Of(type.ReturnType, (m, args) => m.Name == "get_AxisLength" ? (object)0.01 : null));
            var written = new List<bool>();
            var frame = Fake.Of<IDatumReferenceFrameEval>((m, args) =>
            {
                switch (m.Name)
                {
                    case "get_DirX": return Direction.DirX;
                    case "get_DirY": return Direction.DirY;
                    case "get_DirZ": return Direction.DirZ;
                    case "get_DatumReferenceFramePresentation": return presentation(m);
                    case "set_SwapX": written.Add((bool)args[0]); return null;
                    default: return null;
                }
            });
            var arrow = Fake.Of<IDatumReferenceFrameAxisArrowHandle>((m, args) => m.Name == "get_Parent" ? frame : null);
            var window = Fake.Of<IInteractionWindow>((m, args) => null);

            // The X arrow of a frame at the origin, pressed in front of the origin and dragged behind it.
            var dragger = new DatumReferenceFrameAxisArrowDragger(window, arrow, new Line(new Point3D(0.01, 0, 1), -Direction.DirZ));
            ILine behind = new Line(new Point3D(-0.01, 0, 1), -Direction.DirZ);
            dragger.Drag(behind);
            ICommand secondStep = dragger.Drag(behind);
            secondStep.Apply();

            Assert.Equal(new[] { true }, written);
        }
    }
}
