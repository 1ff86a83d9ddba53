using System.Runtime.Serialization;
using OblaLio.Api.V23.Scripting.Internal.ScriptGeneration;
using OblaLio.Api.V23.Scripting.Internal.Selection;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The recorded script of saving blockings with no file
    /// format (API 23), and filters on the Tail of a body selection.
    /// </summary>
    public class BlockingsSaveScriptAndBodyTailFilterTests
    {
        [Fact]
        public void SavingBlockingsWithNoFileFormatIsRecordedWithFileFormatNone()
        {
            var initializer = (SaveBlockingCommandInitializer)FormatterServices.GetUninitializedObject(typeof(SaveBlockingCommandInitializer));
            typeof(SaveBlockingCommandInitializer).GetProperty("BlockingSelection").SetValue(initializer, new ScriptSelectionObject("blocking"));
            typeof(SaveBlockingCommandInitializer).GetProperty("FileName").SetValue(initializer, "a.blk");

            string script = new SaveBlockingScriptGenerator().GenerateScript(initializer);

            Assert.Contains("fileFormat = None\n", script.Replace("\r", ""));
        }

        [Fact]
        public void FilteringTheTailOfABodySelectionGivesASelection()
        {
            var first = Fake.Of<OblaLio.Api.V23.IDesignBody>((m, a) => null);
            var second = Fake.Of<OblaLio.Api.V23.IDesignBody>((m, a) => null);

            IBodySelection tail = BodySelection.Create(first, second).Tail;

            Assert.Empty(tail.FilterByColor(System.Drawing.Color.Red).Bodies);
        }
    }
}
