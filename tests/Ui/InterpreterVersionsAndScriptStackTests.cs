using System.Linq;
using ActiproSoftware.Text.Languages.Python.Reflection;
using InterpreterContracts.Interpreter;
using IronPythonActiproModuleManager.Types;
using PythonDerivationContracts.Types;
using ScriptingContext.Api;
using TypeDerivationContracts.Namespace;
using Xunit;
using PythonInterpreter = IronPythonInterpreter.Interpreter.Interpreter;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Two null interpreter versions are equal; a version compared with
    /// another implementation of its interface keeps the right sign (InterpreterVersion, ApiVersion);
    /// overloads of a class's method keep their definition order (ActiproType); the stack trace of a
    /// script's exception holds each frame's locals (ScriptRunContext).
    /// </summary>
    public class InterpreterVersionsAndScriptStackTests
    {
        [Fact]
        public void TwoNullInterpreterVersionsAreEqual()
        {
            InterpreterVersion none = null;

            Assert.True(none == null);
            Assert.False(none != null);
        }

        [Fact]
        public void AVersionBelowAnotherImplementationSortsBeforeIt()
        {
            var higherInterpreter = Fake.Of<IInterpreterVersion>((m, a) => m.Name == "CompareTo" ? (object)1 : null);
            var higherApi = Fake.Of<IApiVersion>((m, a) => m.Name == "CompareTo" ? (object)1 : null);

            Assert.True(new InterpreterVersion(5).CompareTo(higherInterpreter) < 0);
            Assert.True(new ApiVersion(5).CompareTo(higherApi) < 0);
        }

        [Fact]
        public void OverloadsOfAMethodKeepTheirDefinitionOrder()
        {
            var methods = new[] { "1", "2", "3" }.Select(doc => Fake.Of<IFunctionDefinition>((m, a) =>
                m.Name == "get_Name" ? "f" : m.Name == "get_Docstring" ? doc : null)).ToArray();
            var type = new ActiproType(Fake.Of<ITypeDefinition>((m, a) =>
                m.Name == "get_Name" ? "C" : m.Name == "get_Methods" ? methods : null));

            var group = (IPythonFunctionGroup)type.Methods.Single();

            Assert.Equal(new[] { "1", "2", "3" }, group.Overloads.Select(o => ((ActiproMethod)o).Documentation));
        }

        [Fact]
        public void AScriptExceptionsStackTraceHoldsTheFramesLocals()
        {
            using (var interpreter = new PythonInterpreter())
            {
                var result = interpreter.RunScript(interpreter.CompileScript("def f(a):\n    b = a + 1\n    raise Exception('stop')\nf(41)\n"));

                object b;
                Assert.True(result.HasError);
                Assert.True(((ILocalsScope)result.Error.Exception.Trace).TryGetVariable("b", out b));
                Assert.Equal(42, b);
            }
        }
    }
}
