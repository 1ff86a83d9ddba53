using System.Reflection;
using System.Windows.Forms;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The tool context that hands every window its tool
    /// options (ToolContext), once a facade context has come and gone, and when a window closes.
    /// </summary>
    public class ToolContextOptionsTests
    {
        static readonly FieldInfo DefaultInstance = typeof(ToolContext).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic);

        [Fact]
        public void AWindowStillGetsItsToolOptionsAfterAFacadeContextIsCleared()
        {
            object savedInstance = DefaultInstance.GetValue(null);
            var savedFacade = ToolContext.FacadeToolContextInstance;
            try
            {
                ToolContext.FacadeToolContextInstance = new ToolContext();
                Assert.Same(ToolContext.FacadeToolContextInstance, ToolContext.Instance);
                ToolContext.FacadeToolContextInstance = null;

                // As the options panel asks when the active window changes.
                using (var window = new Control())
                    Assert.NotNull(ToolContext.Instance.GetProvider(window));
            }
            finally
            {
                DefaultInstance.SetValue(null, savedInstance);
                ToolContext.FacadeToolContextInstance = savedFacade;
            }
        }

        [Fact]
        public void TheToolOptionsOfAClosedWindowAreDisposedWhenTheNextWindowAsks()
        {
            var context = new ToolContext();
            var closed = new Control();
            var provider = context.GetProvider(closed);
            closed.Dispose();

            using (var next = new Control())
                context.GetProvider(next);

            Assert.True((bool)typeof(ToolOptionsProvider).GetField("isDisposed", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(provider));
        }
    }
}
