using System;
using System.Collections;
using System.Reflection;
using OblaLio.Core;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The script flyout's highlights for a plain string
    /// (FlyoutData, API 16 and 23). The internal types are reached by name.
    /// </summary>
    public class FlyoutHighlightsTests
    {
        static readonly Assembly Program = typeof(Bootstrapper).Assembly;

        [Theory]
        [InlineData("OblaLio.Api.V16.Scripting.Internal.FlyoutData")]
        [InlineData("OblaLio.Api.V23.Scripting.Internal.FlyoutData")]
        public void AStringHasNoHighlightsButAnEmptySequence(string flyoutName)
        {
            object flyout = Activator.CreateInstance(Program.GetType(flyoutName, true));

            var highlights = (IEnumerable)flyout.GetType().GetMethod("GetObjectHighlights").Invoke(flyout, new object[] { "Body1" });

            Assert.NotNull(highlights);
            Assert.Empty(highlights);
        }
    }
}
