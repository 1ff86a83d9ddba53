using OblaLio.Geometry;
using Xunit;

namespace OblaLio.Tests.Geometry
{
    public class TransformationsHelperTests
    {
        static readonly Frame World = new Frame(Point3D.Origin, Direction.DirX, Direction.DirY);

        [Fact]
        public void UpdateMovesEachAxisFlagToTheParallelAxisOfTheNewFrame()
        {
            var turned90 = new Frame(Point3D.Origin, Direction.DirY, new Direction(-1, 0, 0));
            var zAlongX = new Frame(Point3D.Origin, Direction.DirY, Direction.DirZ);
            var turned45 = new Frame(Point3D.Origin, new Direction(1, 1, 0), new Direction(-1, 1, 0));
            const Transformations planar = Transformations.TranslateX | Transformations.TranslateY | Transformations.RotateZ;

            Assert.Equal(Transformations.TranslateY | Transformations.RotateZ | Transformations.Scale,
                TransformationsHelper.Update(Transformations.TranslateX | Transformations.RotateZ | Transformations.Scale, World, turned90));
            Assert.Equal(Transformations.TranslateZ | Transformations.RotateY,
                TransformationsHelper.Update(Transformations.TranslateX | Transformations.RotateZ, World, zAlongX));
            // A move in the XY plane stays one however the new axes turn in that plane; one axis alone does not.
            Assert.Equal(planar, TransformationsHelper.Update(planar, World, turned45));
            Assert.Equal(Transformations.RotateZ, TransformationsHelper.Update(Transformations.TranslateX | Transformations.RotateZ, World, turned45));
            Assert.Equal(Transformations.All, TransformationsHelper.Update(Transformations.All, World, turned45));
        }

        [Fact]
        public void ContainsAnyOfTheFlagsAndRemoveClearsOnlyThem()
        {
            Assert.True((Transformations.TranslateX | Transformations.RotateZ).Contains(Transformations.Rotate));
            Assert.False(TransformationsHelper.Contains(Transformations.Translate3DOnly, Transformations.Rotate | Transformations.Scale));
            Assert.True(TransformationsHelper.Contains(Transformations.All, Transformations.Scale));
            Assert.Equal(Transformations.TranslateX | Transformations.TranslateY | Transformations.RotateZ,
                TransformationsHelper.Remove(Transformations.Translate3DOnly | Transformations.Rotate,
                    Transformations.TranslateZ | Transformations.RotateX | Transformations.RotateY));
        }
    }
}
