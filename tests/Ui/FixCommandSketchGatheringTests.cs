using System;
using System.Collections.Generic;
using System.Reflection;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Commands.ProblemAreas;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands.Script;
using OblaLio.Core;
using OblaLio.Sketch;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The sketches a repair command (API 23 FixCommand)
    /// gathers from a selection that holds a sketch together with one of its curves, with
    /// stand-ins for the selection, its wrappers and the sketch objects.
    /// </summary>
    public class FixCommandSketchGatheringTests
    {
        static readonly Assembly Program = typeof(Bootstrapper).Assembly;

        class Probe : FixCommand
        {
            public Probe(ISelection selection) : base(selection)
            {
            }

            public int ContainerCount { get { return CurveContainerList.Count; } }

            public override IList<ProblemArea> FindProblemAreas() { return new List<ProblemArea>(); }

            public override CommandResult Fix(ICommandInfo commandInfo = null) { return null; }
        }

        static object Wrapper(object subject)
        {
            return Fake.Of(Program.GetType("OblaLio.Api.V23.IDocObjectWrapper", true),
                (m, args) => m.Name == "get_RawSubject" ? subject : null);
        }

        [Fact]
        public void ASketchSelectedWithOneOfItsCurvesIsGatheredOnce()
        {
            var sketch = Fake.Of<ISketchCurveContainer>((m, args) => null);
            var curve = Fake.Of<ISketchCurve>((m, args) => m.Name == "get_Parent" ? sketch : null);
            var items = new List<OblaLio.Api.V23.IDocObject>
            {
                (OblaLio.Api.V23.IDocObject)Wrapper(curve),
                (OblaLio.Api.V23.IDocObject)Wrapper(sketch)
            };
            var selection = Fake.Of<ISelection>((m, args) =>
                m.Name == "IsValid" ? (object)true : m.Name == "get_Items" ? items : null);

            var command = new Probe(selection);

            Assert.Equal(1, command.ContainerCount);
        }
    }
}
