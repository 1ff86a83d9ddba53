using Xunit;
using PythonInterpreter = IronPythonInterpreter.Interpreter.Interpreter;

namespace OblaLio.Tests.Scripting
{
    /// <summary>
    /// A script asks for an API version by its assembly name, as scripts written against the API do. The API versions
    /// are built into the main assembly; the handler Program.Main hooks in first (AddIns.ApiAssemblies) answers the name.
    /// </summary>
    public class ApiReferenceTests
    {
        [Fact]
        public void AScriptAddingTheV23ReferenceImportsAV23Type()
        {
            var program = typeof(OblaLio.Api.V23.AngleUnit).Assembly;
            program.GetType("OblaLio.AddIns.ApiAssemblies", true).GetMethod("Register").Invoke(null, null);
            // Under Mono the first scan of the program's types throws for the missing WPF assemblies; a second one works.
            try { program.GetTypes(); } catch (System.Exception) { }
            using (var interpreter = new PythonInterpreter())
            {
                var result = interpreter.RunScript(interpreter.CompileScript(
                    "import clr\nclr.AddReference(\"OblaLio.Api.V23\")\nfrom OblaLio.Api.V23 import AngleUnit\nunit = AngleUnit.Degrees\n"));

                Assert.False(result.HasError, result.HasError ? result.Error.Message : null);
                Assert.Equal(OblaLio.Api.V23.AngleUnit.Degrees, interpreter.GetValue("unit", false));
            }
        }
    }
}
