using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A virtual sharp presentation keeps what it has worked out while its update state stays the same.
    /// </summary>
    public class VirtualSharpPresentationCacheTests
    {
        class Presentation : VirtualSharpPresentation
        {
            public Presentation(IEvalContext context, IVirtualSharpPresentationDef def) : base(context, def)
            {
            }
        }

        [Fact]
        public void ValidityIsWorkedOutOnceWhileTheStateStaysTheSame()
        {
            var state = Fake.Of<IUpdateState>((m, a) => null);
            var context = Fake.Of<IEvalContext>((m, a) => m.Name == "GetUpdateState" ? state : null);
            int sharpLookups = 0;
            var def = Fake.Of<IVirtualSharpPresentationDef>((m, a) =>
            {
                if (m.Name == "get_VirtualSharpMoniker")
                    sharpLookups++;
                return null;
            });
            var presentation = new Presentation(context, def);

            Assert.False(presentation.IsValid);
            Assert.False(presentation.IsValid);
            Assert.Equal(1, sharpLookups);
        }
    }
}
