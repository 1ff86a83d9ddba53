using OblaLio.Geometry;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A sweep arc whose second point lies the first one's
    /// way is a full circle about the sketch normal (ArcFactory), and counted progress over more
    /// items than steps never steps past the steps it started with (TaskTrackerHelper).
    /// </summary>
    public class SweepArcAndCountedProgressTests
    {
        [Fact]
        public void AFullSweepCircleRunsAboutTheNormal()
        {
            ITrimmedCurve curve = ArcFactory.CreateSweepArc(
                Point3D.Origin, new Point3D(1, 0, 0), new Point3D(2, 0, 0), true, Direction.DirZ);

            Assert.Equal(Direction.DirZ, curve.GetCurve<Circle>().DirZ);
        }

        [Fact]
        public void CountedProgressStaysWithinItsSteps()
        {
            int started = 0, steps = 0;
            var tracker = Fake.Of<ITaskTracker>((method, args) =>
            {
                if (method.Name == "Start") started = (int)args[0];
                if (method.Name == "Step") steps++;
                return null;
            });

            TaskTrackerHelper.StartCount(tracker, 15, 10, out int step);
            for (int i = 0; i < 15; i++)
                TaskTrackerHelper.StepCount(tracker, step, i);

            Assert.Equal(10, started);
            Assert.InRange(steps, 1, started);
        }
    }
}
