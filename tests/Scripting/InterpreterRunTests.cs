using System.Linq;
using System.Text;
using Xunit;
using PythonInterpreter = IronPythonInterpreter.Interpreter.Interpreter;

namespace OblaLio.Tests.Scripting
{
    /// <summary>
    /// The program's IronPython interpreter (096) runs a script: what the script prints comes out through
    /// OutputGeneratedEvent and the names it binds can be read back; a script that does not parse gives
    /// the interpreter's error at its line.
    /// </summary>
    public class InterpreterRunTests
    {
        [Fact]
        public void AScriptsPrintedOutputAndAValueItSetsAreReadBack()
        {
            using (var interpreter = new PythonInterpreter())
            {
                var output = new StringBuilder();
                interpreter.OutputGeneratedEvent += (s, e) => output.Append(e.Output);

                var result = interpreter.RunScript(interpreter.CompileScript("print('hello from the script')\nanswer = 6 * 7\n"));

                Assert.False(result.HasError);
                Assert.Contains("hello from the script", output.ToString());
                Assert.Equal(42, interpreter.GetValue("answer", false));
            }
        }

        [Fact]
        public void AScriptWithASyntaxErrorGivesTheErrorAtItsLine()
        {
            using (var interpreter = new PythonInterpreter())
            {
                var scope = interpreter.CompileScript("x = 1\ny = (2 +\nz = 3\n");

                var errors = scope.GetErrors();

                Assert.NotEmpty(errors);
                Assert.False(string.IsNullOrEmpty(errors.First().Message));
                Assert.InRange(errors.First().SourceSpan.Start.Line, 2, 3);
            }
        }
    }
}
