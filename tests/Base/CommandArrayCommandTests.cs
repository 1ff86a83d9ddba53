using System.Collections.Generic;
using OblaLio.Commands;
using Xunit;

namespace OblaLio.Tests.Base
{
    public class CommandArrayCommandTests
    {
        private class RecordingCommand : ICommand
        {
            private readonly List<string> log;

            public RecordingCommand(string name, List<string> log, bool aborted = false)
            {
                Name = name;
                this.log = log;
                IsAborted = aborted;
            }

            public string Name { get; }
            public bool IsAborted { get; }
            public void Prepare() { log.Add(Name + ".Prepare"); }
            public void Apply() { log.Add(Name + ".Apply"); }
            public void Complete() { log.Add(Name + ".Complete"); }
            public void Finally(bool succeeded) { log.Add(Name + ".Finally(" + succeeded + ")"); }
        }

        [Fact]
        public void SeveralCommandsRunAsOneUnderTheFirstName()
        {
            var log = new List<string>();
            var single = new RecordingCommand("Only", log);
            Assert.Same(single, CommandArrayCommand.MakeCommandFromCommands(new List<ICommand> { single }));

            ICommand command = CommandArrayCommand.MakeCommandFromCommands(
                new List<ICommand> { new RecordingCommand("A", log), new RecordingCommand("B", log, aborted: true) });
            command.Prepare();
            command.Apply();
            command.Complete();
            command.Finally(true);

            Assert.Equal("A", command.Name);
            Assert.True(command.IsAborted);
            Assert.Equal(new[] { "A.Prepare", "B.Prepare", "A.Apply", "B.Apply", "A.Complete", "B.Complete", "A.Finally(True)", "B.Finally(True)" }, log);
        }
    }
}
