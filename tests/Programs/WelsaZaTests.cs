using System;
using System.Reflection;
using Xunit;

namespace OblaLio.Tests.Programs
{
    public class WelsaZaTests
    {
        /// <summary>WelsaZa's own reading of its command line (Program.ApplyInputParameters, which Main runs first).</summary>
        static Func<string, object> Read(params string[] args)
        {
            var apply = Assembly.Load("WelsaZa").GetType("WelsaZa.Program", true)
                .GetMethod("ApplyInputParameters", BindingFlags.Public | BindingFlags.Static);
            var input = apply.Invoke(null, new object[] { args });
            return name => input.GetType().GetProperty(name).GetValue(input);
        }

        [Fact]
        public void TheCommandLineGivesTheInputItRunsWith()
        {
            var input = Read("-i", @"C:\work\pump.prt", "-o", @"C:\work\pump.x_b", "-isRefresh", "True",
                "-refreshPMDBFile", @"C:\work\pump.pmdb", "-processID", "4711", "-unknown", "-refreshAssemblyID", "2");

            Assert.Equal(@"C:\work\pump.prt", input("InputFileName"));
            Assert.Equal(@"C:\work\pump.x_b", input("OutputFileName"));
            Assert.Equal(true, input("IsRefresh"));
            Assert.Equal(@"C:\work\pump.pmdb", input("RefreshPMDBFile"));
            Assert.Equal(4711u, input("PID"));
            Assert.Equal(2u, input("AssemblyID"));
            Assert.Equal(1000.0, input("OutputUnit"));
            Assert.Equal("ParasolidBinary", input("ExportFormat").ToString());
            Assert.Equal("2", Environment.GetEnvironmentVariable("dspsexport"));
        }

        [Fact]
        public void TheOutputExtensionChoosesTheFormat()
        {
            Assert.Equal(false, Read("-i", "a.prt", "-o", "a.sat")("IsRefresh"));
            Assert.Equal("AcisText", Read("-i", "a.prt", "-o", "a.sat")("ExportFormat").ToString());
            Assert.Equal("AcisEbom", Read("-o", "a.xml", "-doSubassemblies", "1")("ExportFormat").ToString());
            Assert.Equal("Unknown", Read("-o", "a.xml")("ExportFormat").ToString());
            Assert.Equal("ParasolidText", Read("-o", "A.X_T")("ExportFormat").ToString());
        }
    }
}
