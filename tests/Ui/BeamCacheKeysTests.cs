using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A beam cached under several keys keeps the two maps of
    /// BeamCache in step when it is removed by reference, when one of its keys is removed, and when one of
    /// its keys is added again for another beam.
    /// </summary>
    public class BeamCacheKeysTests
    {
        static BeamCache NewCache()
        {
            return new BeamCache { State = BeamCacheMode.ReadAndWrite };
        }

        static IBeam NewBeam()
        {
            return Fake.Of<IBeam>((m, args) => null);
        }

        [Fact]
        public void ABeamRemovedByReferenceLeavesNoneOfItsKeys()
        {
            var cache = NewCache();
            var beam = NewBeam();
            cache.Add("A", beam);
            cache.Add("B", beam);

            Assert.True(cache.Remove((object)beam));

            Assert.False(cache.GetBeam("A", out _));
            Assert.False(cache.GetBeam("B", out _));
        }

        [Fact]
        public void ABeamThatLostOneKeyIsStillRemovedWithItsOtherKey()
        {
            var removed = NewCache();
            var beam = NewBeam();
            removed.Add("A", beam);
            removed.Add("B", beam);
            removed.Remove("A");

            Assert.True(removed.Remove((object)beam));
            Assert.False(removed.GetBeam("B", out _));

            var taken = NewCache();
            var other = NewBeam();
            taken.Add("A", beam);
            taken.Add("B", beam);
            taken.Add("A", other);

            Assert.True(taken.Remove((object)beam));
            Assert.False(taken.GetBeam("B", out _));
            Assert.True(taken.GetBeam("A", out var found));
            Assert.Same(other, found);
        }
    }
}
