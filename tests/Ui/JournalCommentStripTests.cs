using System;
using System.Reflection;
using OblaLio.Core;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A journal line's trailing comment is stripped by
    /// JournalRunner.StripCommentIfNotInQuotes (internal to the main assembly, so it is reached by name).
    /// </summary>
    public class JournalCommentStripTests
    {
        static string StripComment(string line)
        {
            Type runnerType = typeof(Bootstrapper).Assembly.GetType("OblaLio.JournalRunner", true);
            MethodInfo strip = runnerType.GetMethod("StripCommentIfNotInQuotes", BindingFlags.Static | BindingFlags.NonPublic);
            object[] args = { line, 1L };
            strip.Invoke(null, args);
            return (string)args[0];
        }

        [Fact]
        public void ATrailingCommentHoldingAnotherCommentMarkerIsStrippedWhole()
        {
            Assert.Equal("SetOption, 1", StripComment("SetOption, 1 // first note // second note"));
        }

        [Fact]
        public void ACommentMarkerInsideQuotesStaysAndTheTrailingCommentGoes()
        {
            Assert.Equal("Open, \"http://host/file\"", StripComment("Open, \"http://host/file\" // the \"main // file"));
        }
    }
}
