using System.IO;
using Xunit;

namespace OblaLio.Tests.Programs
{
    public class ConverterTests
    {
        [Fact]
        public void AnInputFileThatIsNotThereIsToldAndTheConverterEnds()
        {
            var root = ProgramRunner.NewFolder();
            var missing = Path.Combine(root, "missing.prt");

            var output = ProgramProcess.Run("Converter.exe", "/inputfile=" + missing);

            Assert.Contains("Cannot find the file " + missing + ".", output);
            Assert.Contains("Conversion aborted - there are no files to convert!", output);
            Assert.False(Directory.Exists(Path.Combine(root, "Converted")));
        }
    }
}
