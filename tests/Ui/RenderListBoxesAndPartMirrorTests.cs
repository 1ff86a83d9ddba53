using System;
using System.Reflection;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A render list's cached boxes stay valid for the same list
    /// (RenderListBoundingBoxCache); a part placed back at identity after a mirrored transform is
    /// no longer drawn mirrored (RenderPartItem.Transform).
    /// </summary>
    public class RenderListBoxesAndPartMirrorTests
    {
        const BindingFlags Inner = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        [Fact]
        public void BoxesCachedForARenderListAreValidForTheSameList()
        {
            var list = new RenderList(null);
            var cache = new RenderListBoundingBoxCache();

            cache.Cache(list, Matrix.Identity, Box.Empty, Box.Empty);

            Assert.True(cache.IsBodyInformationValid(list, Matrix.Identity));
        }

        [Fact]
        public void APartBackAtIdentityIsNotMirrored()
        {
            var item = (RenderPartItem)Activator.CreateInstance(typeof(RenderPartItem), Inner, null,
                new object[] { null, null, null, new IComponent[0], null }, null);
            var transform = typeof(RenderPartItem).GetProperty("Transform");

            transform.SetValue(item, Matrix.Create(-1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1));
            transform.SetValue(item, Matrix.Identity);

            Assert.False((bool)typeof(RenderPartItem).GetField("isMirrored", Inner).GetValue(item));
        }
    }
}
