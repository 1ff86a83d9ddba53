using System.Collections.Generic;
using System.IO;
using OblaLio.Journal;
using Xunit;

namespace OblaLio.Tests.Base
{
    public class JournalTests
    {
        [Fact]
        public void ExecutableActionWritesItsValuesAndRunsOnlyWhereItAllowsIt()
        {
            var journal = new StringWriter();
            JournalManager.Instance.JournalStream = journal;
            try
            {
                var runs = new List<string[]>();
                var running = new JournalExecutableAction("RunningAction");
                running.Execute += (sender, e) => runs.Add(e.Parameters);
                var recorded = new JournalExecutableAction("RecordedAction", false);
                recorded.Execute += (sender, e) => runs.Add(e.Parameters);

                Assert.True(running.DoJournalIn(3, true));
                Assert.True(recorded.DoJournalIn(4));
                recorded.OnExecute("say \"hi\"");

                Assert.Equal(new[] { "RunningAction(\"3\", \"True\")", "RecordedAction(\"4\")", "RecordedAction(\"say \"\"hi\"\"\")" },
                    journal.ToString().TrimEnd().Split(new[] { journal.NewLine }, System.StringSplitOptions.None));
                Assert.Equal(2, runs.Count);
                Assert.Equal(new[] { "3", "True" }, runs[0]);
                Assert.Equal(new[] { "say \"hi\"" }, runs[1]);
            }
            finally
            {
                JournalManager.Instance.JournalStream = null;
            }
        }
    }
}
